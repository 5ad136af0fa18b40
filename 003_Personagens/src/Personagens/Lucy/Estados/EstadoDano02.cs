/*
 * Airborne hit state with a recovery window. TentandoRecuperar opens an 8-frame counter and raises
 * a request flag. While the flag is set after frame 20, touching either wall switches to
 * RecuperandoParede. Landing from frame 2 on goes to RecuperandoChao if the flag is set and to
 * DanoCaindo if not. Recuperar is the only action offered as a next step.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
   using System.Collections.Generic;

   using Microsoft.Xna.Framework;

   using Zalvovo.Engine;
   using Zalvovo.TrafMinimal.New;
   using Zalvovo.TrafMinimal.Jogabilidade;
   using Zalvovo.TrafMinimal.Som;
   

   public class EstadoDano02 : EstadoPersonagem
   {
      /// <summary>
      /// TentandoRecuperar sets this to 8. The flag drops on the Update that brings the counter to
      /// 2. Further attempts are refused until it reaches 0, two Updates later.
      /// </summary>
      private int contadorParaRecuperar;
      private bool tentouRecuperar;

      public EstadoDano02(Personagem personagem) : base("Dano02", "Dano02", personagem) { }

      public void TentandoRecuperar()
      {
         // A new attempt is ignored while one is active or cooling down, so repeated presses do
         // not stretch the window.
         if (this.tentouRecuperar || this.contadorParaRecuperar > 0)
         {
            return;
         }

         this.tentouRecuperar = true;
         this.contadorParaRecuperar = 8;
      }

      protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
      {
         return new List<string>{ "Recuperar" };
      }

      protected override void OnInicializar()
      {
         // Both values are reset on entry so an attempt from an earlier hit does not carry over.
         this.contadorParaRecuperar = 0;
         this.tentouRecuperar = false;

         this.personagem.EstaControlavel = false;

         if (this.personagem.Posicao.Y < this.cenario.AlturaChao)
         {
            this.personagem.EstaNoChao = false;
         }

         // quando o personagem está em cima de um pulando e morre, é preciso zerar a velocidade e aceleração no y para ele não
         //   continuar a flutuar no ar
         if (this.personagem.EstaNoChao && this.personagem.Velocidade.Y > 0 && this.personagem.Aceleracao.Y > 0)
         {
            this.personagem.Velocidade = new Vector2(this.personagem.Velocidade.X, 0);
            this.personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, 0);
         }
      }

      public override void Update(int frameAtual)
      {
         if (this.contadorParaRecuperar > 0)
         {
            this.contadorParaRecuperar--;
            
            if (this.contadorParaRecuperar == 2)
            {
               this.tentouRecuperar = false;
            }
         }

         this.personagem.AtualizarFisica();

         // Walls are checked before landing, so a character touching both a wall and the floor
         // goes to RecuperandoParede.
         if (this.tentouRecuperar && frameAtual > 20)
         {
            if (this.personagem.Posicao.X >= this.cenario.XParedeDireita || this.personagem.Posicao.X <= this.cenario.XParedeEsquerda)
            {
               this.personagem.ControladorEstados.TrocarEstado("RecuperandoParede");
               return;
            }
         }
         
         if (this.personagem.Posicao.Y < this.cenario.AlturaChao || frameAtual < 2)
         {
            return;
         }

         this.personagem.ControladorEstados.TrocarEstado(this.tentouRecuperar ? "RecuperandoChao" : "DanoCaindo");
      }
   }
}
