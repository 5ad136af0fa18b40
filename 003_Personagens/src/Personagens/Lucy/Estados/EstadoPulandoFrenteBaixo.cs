/*
 * Low forward jump. Entry keeps control so air attacks and wall jumps can follow, leaves the
 * ground, and applies an impulse with gravity. The impulse is boosted when the character is
 * already moving the way it faces. Update runs physics until Y reaches the floor height, then
 * switches to Pousando with a landing spark and sound.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
   using System.Collections.Generic;

   using Microsoft.Xna.Framework;

   using Zalvovo.Engine;
   using Zalvovo.TrafMinimal.New;
   using Zalvovo.TrafMinimal.Jogabilidade;

   using Zalvovo.TrafMinimal.Sparks;

   public class EstadoPulandoFrenteBaixo : EstadoPersonagem
   {
      public EstadoPulandoFrenteBaixo(Personagem personagem) : base("PulandoFrenteBaixo", "Pular00Baixo", personagem) { }

      #region Constantes
      private float Gravidade
      {
         get { return Constantes.Lucy.Float("PulandoFrenteBaixo.Gravidade"); }
      }

      private float ImpulsoHorizontal
      {
         get { return Constantes.Lucy.Float("PulandoFrenteBaixo.ImpulsoHorizontal"); }
      }

      private float ImpulsoVertical
      {
         get { return Constantes.Lucy.Float("PulandoFrenteBaixo.ImpulsoVertical"); }
      }

      private float MultiplicadorDash
      {
         get { return Constantes.Lucy.Float("PulandoFrenteBaixo.MultiplicadorDash"); }
      }
      #endregion

      protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
      {
         return new List<string> { "Especial2NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr", "PuloParedeDaDireita", "PuloParedeDaEsquerda" };
      }

      protected override void OnInicializar()
      {
         this.personagem.EstaControlavel = true;
         this.personagem.EstaNoChao = false;

         var impulsoHorizontal = this.ImpulsoHorizontal;
         // && binds tighter than ||, so each facing is tested against its own velocity sign. For
         // example, facing right with Velocity.X at 5, an impulse of 10 with a multiplier of 1.5
         // becomes 15. Standing still or drifting backwards keeps the base impulse.
         if (this.personagem.ViradoParaDireita && this.personagem.Velocidade.X > 0 ||
             !this.personagem.ViradoParaDireita && this.personagem.Velocidade.X < 0)
         {
            impulsoHorizontal *= this.MultiplicadorDash;
         }

         // Horizontal and vertical impulses plus gravity are applied together. The three zero
         // arguments leave the other physics terms unset for the jump.
         this.personagem.AplicarFisica(impulsoHorizontal, this.ImpulsoVertical, 0, 0, 0, this.Gravidade);

         this.telaLuta.InserirSpark(new Pulo(this.personagem), PosicaoNaCamada.Frente);

         Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
      }

      public override void Update(int frameAtual)
      {
         this.personagem.AtualizarFisica();

         //atualmente, a batida num parede não gera nenhuma mudança de estado
         if (this.personagem.Posicao.Y < this.cenario.AlturaChao)
         {
            return;
         }

         // Unlike the landing in EstadoEspecial2EmPe, Y is not clamped to AlturaChao here before
         // the switch.
         this.personagem.ControladorEstados.TrocarEstado("Pousando");

         this.telaLuta.InserirSpark(new Pouso(this.personagem), PosicaoNaCamada.Frente);

         Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
      }
   }
}
