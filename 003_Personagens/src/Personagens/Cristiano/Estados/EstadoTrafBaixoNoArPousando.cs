/*
 * Landing recovery after the air down attack. Entry draws a landing spark, plays the landing
 * sound, clears all motion and snaps Y to the floor height. Control returns on the frame set by
 * the FrameControlavel constant. After that, the listed actions may cut the recovery short;
 * otherwise the state ends in Gingando together with the animation.
 */
namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
   using System.Collections.Generic;

   using Microsoft.Xna.Framework;

   using Zalvovo.Engine;
   using Zalvovo.TrafMinimal.New;
   using Zalvovo.TrafMinimal.Jogabilidade;
   
   using Zalvovo.TrafMinimal.Sparks;

   public class EstadoTrafBaixoNoArPousando : EstadoPersonagem
   {
      public EstadoTrafBaixoNoArPousando(Personagem personagem) : base("TrafBaixoNoArPousando", "ArTrafBaixoChao", personagem) { }

      /// <summary>
      /// This value is looked up from the constants store on every access, which here means every
      /// Update.
      /// </summary>
      private int FrameControlavel
      {
         get { return Constantes.Cristiano.Int("TrafBaixoNoArPousando.FrameControlavel"); }
      }

      protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
      {
         return new List<string>
         {
            "Especial2EmPe", "Especial1EmPe", 
            "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
            "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto",
            "DefenderAbaixado","DefenderEmPe", "Abaixar", "AndarFrente", "AndarTras"
         };
      }

      protected override void OnInicializar()
      {
         this.personagem.EstaControlavel = false;

         this.telaLuta.InserirSpark(new Pouso(this.personagem), PosicaoNaCamada.Frente);
         Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();

         this.personagem.EstaNoChao = true;
         this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
         // Snapping Y to AlturaChao puts the character exactly on the floor, even if physics had
         // carried it past.
         this.personagem.Posicao = new Vector2(this.personagem.Posicao.X, this.cenario.AlturaChao);
      }

      public override void Update(int frameAtual)
      {
         // The match is exact, so a constant beyond the animation's last frame means control never
         // returns before Gingando.
         if (frameAtual == FrameControlavel)
         {
            personagem.EstaControlavel = true;
         }

         if (this.AnimacaoChegouAoFim())
         {
            this.personagem.ControladorEstados.TrocarEstado("Gingando");
         }
      }
   }
}
