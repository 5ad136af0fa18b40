/*
 * Grounded special that becomes a leap. Entry turns to face the opponent without the usual
 * default, removes control, spends 200 Gana, and adds a spark and a sound. Update starts a slow
 * motion on the opponent, launches the jump at FrameImpulso and runs physics. On reaching the
 * floor it snaps to it, clears motion and moves to Especial2EmPePousando. All timings and forces
 * are read from Lucy's constants by key.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
   using System.Collections.Generic;

   using Microsoft.Xna.Framework;

   using Zalvovo.Engine;
   using Zalvovo.TrafMinimal.New;
   using Zalvovo.TrafMinimal.Jogabilidade;

   using Zalvovo.TrafMinimal.Sparks;
   using Zalvovo.TrafMinimal.Som;

   public class EstadoEspecial2EmPe : EstadoPersonagem
   {
      public EstadoEspecial2EmPe(Personagem personagem)
         : base("Especial2EmPe", "Especial02", personagem)
      {
         this.Especial = true;
      }

      #region Constantes
      private float Gravidade
      {
         get { return Constantes.Lucy.Float("Especial2EmPe.Gravidade"); }
      }

      private float ImpulsoHorizontal
      {
         get { return Constantes.Lucy.Float("Especial2EmPe.ImpulsoHorizontal"); }
      }

      private float ImpulsoVertical
      {
         get { return Constantes.Lucy.Float("Especial2EmPe.ImpulsoVertical"); }
      }

      private int PrimeiroFrameCancel
      {
         get { return Constantes.Lucy.Int("Especial2EmPe.PrimeiroFrameCancel"); }
      }

      private int FrameImpulso
      {
         get { return Constantes.Lucy.Int("Especial2EmPe.FrameImpulso"); }
      }

      private int TotalFrames
      {
         get { return Constantes.Lucy.Int("Especial2EmPe.TotalFrames"); }
      }

      private int InicioPausa
      {
         get { return Constantes.Lucy.Int("Especial2EmPe.InicioPausa"); }
      }

      private int FimPausa
      {
         get { return Constantes.Lucy.Int("Especial2EmPe.FimPausa"); }
      }
      #endregion
      
      /// <summary>
      /// The whole state counts as an attack. Because of this, Cristiano's crouching guard states
      /// keep guarding instead of ending while it lasts.
      /// </summary>
      public override bool DeAtaque
      {
         get { return true; }
      }

      public override bool PodeCancelarNesteFrame(int frame)
      {
         // The comparison is strictly greater. For example, with PrimeiroFrameCancel at 10, the
         // first cancellable frame is 11, and only the listed air actions qualify.
         return frame > this.PrimeiroFrameCancel;
      }

      protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
      {
         return new List<string>
         {
            "Especial2NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr"
         };
      }

      protected override IList<FalaEstado> GerarFalasEstado()
      {
         return new List<FalaEstado> { new FalaEstado("066", 4), new FalaEstado("067", 4) };
      }

      protected override void OnInicializar()
      {
         this.CorrigirLado(false);

         this.personagem.EstaControlavel = false;
         this.telaLuta.InserirSpark(new Especial(this.personagem), PosicaoNaCamada.Frente);

         // No check is made here because AcaoEspecial2EmPe already requires at least 200 Gana
         // before entering this state.
         this.personagem.Gana -= 200;

         Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();
      }

      public override void Update(int frameAtual)
      {
         // For player one the slow motion starts one frame after InicioPausa; for player two it
         // starts on InicioPausa itself. It is applied to the opponent with the total length and
         // the start and end pause frames.
         if (frameAtual == this.InicioPausa + (this.personagem.IndiceJogador == IndiceJogador.Um ? 1 : 0))
         {
            this.adversario.SlowMotion = new SlowMotion(this.TotalFrames, this.InicioPausa, this.FimPausa);
         }

         if (frameAtual == this.FrameImpulso)
         {
            // Clearing EstaNoChao here is what later lets the landing check below run.
            this.personagem.EstaNoChao = false;

            this.personagem.AplicarFisica(this.ImpulsoHorizontal, this.ImpulsoVertical, 0, 0, 0, this.Gravidade);

            this.telaLuta.InserirSpark(new Pulo(this.personagem), PosicaoNaCamada.Frente);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
         }

         this.personagem.AtualizarFisica();

         // Before FrameImpulso, EstaNoChao is still true, so the landing code cannot run. After
         // the launch it waits until Y reaches the floor height.
         if (this.personagem.EstaNoChao || this.personagem.Posicao.Y < this.telaLuta.Cenario.AlturaChao)
         {
            return;
         }

         // Setting EstaNoChao first makes this block run only once, and Y is clamped to the floor
         // in case physics moved past it.
         this.personagem.EstaNoChao = true;

         this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);

         this.personagem.Posicao = new Vector2(this.personagem.Posicao.X, this.telaLuta.Cenario.AlturaChao);

         this.personagem.ControladorEstados.TrocarEstado("Especial2EmPePousando");

         // The spark and sound are created after the switch and use the already snapped position.
         this.telaLuta.InserirSpark(new Pouso(this.personagem), PosicaoNaCamada.Frente);

         Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
      }
   }
}
