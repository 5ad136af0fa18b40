/*
 * Runs a grounded special attack made of three timed hops and three snaps back to the floor, then
 * returns control and goes back to Gingando when the animation ends. All tuning comes from
 * Constantes.Lucy under the Especial1EmPe prefix. OnInicializar spends Gana, locks control and
 * starts the sound and the back-layer spark. Update then compares the current frame with the tuned
 * frame numbers: it starts slow motion on the opponent, applies hop impulses, resets to the floor,
 * restores control and spawns the flame effect. It calls AtualizarFisica only after all of those
 * steps. Body hits inside a configured frame range set the opponent's FramesPegandoFogoRoxo.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    /// <summary>
    /// Each private property below calls Constantes.Lucy on every access, so this class caches no
    /// tuning value; a key missing from that table surfaces the first time its property is read.
    /// </summary>
    public class EstadoEspecial1EmPe : EstadoPersonagem
    {
        public EstadoEspecial1EmPe(Personagem personagem)
            : base("Especial1EmPe", "Especial01", personagem)
        {
            this.Especial = true;
        }

        private float GravidadeCurta
        {
            get { return Constantes.Lucy.Float("Especial1EmPe.GravidadeCurta"); }
        }

        private float ImpulsoHorizontalCurto
        {
            get { return Constantes.Lucy.Float("Especial1EmPe.ImpulsoHorizontalCurto"); }
        }

        private float ImpulsoVerticalCurto
        {
            get { return Constantes.Lucy.Float("Especial1EmPe.ImpulsoVerticalCurto"); }
        }

        private float GravidadeLonga
        {
            get { return Constantes.Lucy.Float("Especial1EmPe.GravidadeLonga"); }
        }

        private float ImpulsoHorizontalLongo
        {
            get { return Constantes.Lucy.Float("Especial1EmPe.ImpulsoHorizontalLongo"); }
        }

        private float ImpulsoVerticalLongo
        {
            get { return Constantes.Lucy.Float("Especial1EmPe.ImpulsoVerticalLongo"); }
        }

        private int PrimeiroFrameCancelUm
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.PrimeiroFrameCancelUm"); }
        }

        private int UltimoFrameCancelUm
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.UltimoFrameCancelUm"); }
        }

        private int PrimeiroFrameCancelDois
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.PrimeiroFrameCancelDois"); }
        }

        private int UltimoFrameCancelDois
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.UltimoFrameCancelDois"); }
        }

        private int PrimeiroFrameCancelTres
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.PrimeiroFrameCancelTres"); }
        }

        private int UltimoFrameCancelTres
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.UltimoFrameCancelTres"); }
        }

        private int FramePuloUm
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.FramePuloUm"); }
        }

        private int FramePuloDois
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.FramePuloDois"); }
        }

        private int FramePuloTres
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.FramePuloTres"); }
        }

        private int FrameResetarChaoUm
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.FrameResetarChaoUm"); }
        }

        private int FrameResetarChaoDois
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.FrameResetarChaoDois"); }
        }

        private int FrameResetarChaoTres
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.FrameResetarChaoTres"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.FrameControlavel"); }
        }

        private int TotalFrames
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.TotalFrames"); }
        }

        private int InicioPausa
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.InicioPausa"); }
        }

        private int FimPausa
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.FimPausa"); }
        }

        private int FrameEfeito
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.FrameEfeito"); }
        }

        private int FrameInicioPenultimoUltimoHit
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.FrameInicioPenultimoHit"); }
        }

        private int FrameFimPenultimoHit
        {
            get { return Constantes.Lucy.Int("Especial1EmPe.FrameFimPenultimoHit"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }

        /// <summary>
        /// The three cancel windows exclude both of their bounds: with PrimeiroFrameCancelUm = 10
        /// and UltimoFrameCancelUm = 15, only frames 11 to 14 qualify through the first window. Any
        /// one window is enough.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return (frame > this.PrimeiroFrameCancelUm && frame < this.UltimoFrameCancelUm)
                || (frame > this.PrimeiroFrameCancelDois && frame < this.UltimoFrameCancelDois)
                || (frame > this.PrimeiroFrameCancelTres && frame < this.UltimoFrameCancelTres);
        }

        /// <summary>
        /// Both EmPe and NoAr ids are listed, and Update alternates EstaNoChao between false and
        /// true during the hops.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
			{
				"Especial2EmPe",
				"TrafBaixoEmPe",
				"TrafCimaEmPe",
				"TrafFrenteEmPe",
				"TrafTrasEmPe",
				"TrafEmPe",
				"PrepararDashTras",
				"PrepararDashFrente",
				"TrafBaixoNoAr",
				"TrafFrenteNoAr",
				"TrafTrasNoAr",
				"TrafNoAr"
			};
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("052", 4),
                new FalaEstado("053", 4),
                new FalaEstado("054", 4)
            };
        }

        /// <summary>
        /// Runs once on entry, before any Update call, so the Gana cost and the opening sound
        /// happen once per use of the move.
        /// </summary>
        protected override void OnInicializar()
        {
            // Desvira.
            this.CorrigirLado(false);

            // Control stays locked until Update reaches FrameControlavel.
            this.personagem.EstaControlavel = false;
            this.telaLuta.InserirSpark(new Especial(this.personagem), PosicaoNaCamada.Tras);
            // The cost is subtracted here with no check against the current amount.
            this.personagem.Gana -= 200;

            ContainerDepositos ctDepositos = Servicos.Get<ContainerDepositos>();
            ctDepositos.DepositoSons.ObterSom("Magia_Pegando").Play();
        }

        public override void Update(int frameAtual)
        {
            // Player one triggers one frame later than the other player: with InicioPausa = 20,
            // player one starts the slow motion at frame 20 + 1 = 21 and player two at frame 20.
            // Exact equality means it fires only once per run of the animation.
            if (frameAtual == this.InicioPausa + (this.personagem.IndiceJogador == IndiceJogador.Um ? 1 : 0))
                this.adversario.SlowMotion = new SlowMotion(this.TotalFrames, this.InicioPausa, this.FimPausa);

            // The long hop is in an else branch, so if FramePuloTres is set equal to FramePuloUm
            // or FramePuloDois, only the short impulse is applied on that frame.
            if (frameAtual == this.FramePuloUm || frameAtual == this.FramePuloDois)
            {
                this.personagem.AplicarFisica(this.ImpulsoHorizontalCurto, this.ImpulsoVerticalCurto, 0, 0, 0, this.GravidadeCurta, true);
                // Cleared on each hop and set again on the reset frames below, so the flag follows
                // the airborne phases of the move.
                this.personagem.EstaNoChao = false;
                this.telaLuta.InserirSpark(new Pulo(this.personagem), PosicaoNaCamada.Frente);

                ContainerDepositos ctDepositos = Servicos.Get<ContainerDepositos>();
                ctDepositos.DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }
            else if (frameAtual == this.FramePuloTres)
            {
                this.personagem.AplicarFisica(this.ImpulsoHorizontalLongo, this.ImpulsoVerticalLongo, 0, 0, 0, this.GravidadeLonga, true);
                this.personagem.EstaNoChao = false;
                this.telaLuta.InserirSpark(new Pulo(this.personagem), PosicaoNaCamada.Frente);

                ContainerDepositos ctDepositos = Servicos.Get<ContainerDepositos>();
                ctDepositos.DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            // This block runs after the hop block, so on a frame listed both as a hop and as a
            // reset, the reset zeroes the hop's physics and pins the character to the floor.
            if (frameAtual == this.FrameResetarChaoUm || frameAtual == this.FrameResetarChaoDois || frameAtual == this.FrameResetarChaoTres)
            {
                // All zeros cancel the impulse and gravity set by the previous hop before the Y
                // position is forced to AlturaChao.
                this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                this.personagem.Posicao = new Vector2(this.personagem.Posicao.X, this.cenario.AlturaChao);
                this.personagem.EstaNoChao = true;
                // The spark takes a copy of the position after the snap, so it appears at floor
                // height.
                this.telaLuta.InserirSpark(new Arrastar(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);

                ContainerDepositos ctDepositos = Servicos.Get<ContainerDepositos>();
                ctDepositos.DepositoSons.ObterSom("Aterrissagem").Play();
            }

            // Set exactly once, on this frame; nothing in this class locks control again
            // afterwards.
            if (frameAtual == this.FrameControlavel)
                this.personagem.EstaControlavel = true;

            if (frameAtual == this.FrameEfeito)
            {
                // The true argument differs from the false that TrafFrenteNoAr passes for the same
                // spark type.
                this.telaLuta.InserirSpark(new FerraoEscorpiaoAr(this.personagem, true), PosicaoNaCamada.Frente);

                ContainerDepositos ctDepositos = Servicos.Get<ContainerDepositos>();
                ctDepositos.DepositoSons.ObterSom("Chamas").Play();
            }

            // Runs every frame after all the frame checks, so impulses and floor resets set
            // earlier in this frame are already in place when physics steps.
            this.personagem.AtualizarFisica();

            // TrocarEstado is called after the physics step, so the last frame still moves the
            // character before Gingando takes over.
            if (this.AnimacaoChegouAoFim())
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
        }

        /// <summary>
        /// Unlike the cancel windows, this range includes both of its ends: with bounds 30 and 34,
        /// hits on frames 30 to 34 set the burn to 50 frames. Each qualifying hit sets the value
        /// again rather than adding to it. The start bound is read from the key
        /// FrameInicioPenultimoHit.
        /// </summary>
        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            if (personagem.ControladorEstados.FrameAtual >= this.FrameInicioPenultimoUltimoHit && personagem.ControladorEstados.FrameAtual <= this.FrameFimPenultimoHit)
                this.adversario.FramesPegandoFogoRoxo = 50;
        }
    }
}
