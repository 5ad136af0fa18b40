/*
 * Runs an air special that launches the character on entry with its own gravity, holds the physics
 * step until FrameImpulso, and then moves each frame until the character reaches the floor. On
 * landing it snaps the character to AlturaChao and hands over to Especial2NoArCompleta with a dash
 * spark. Slow motion on the opponent and Gana spending follow the same rules as the grounded Lucy
 * special.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    /// <summary>
    /// Ataque especial - Dash longo no ar.
    /// </summary>
    public class EstadoEspecial2NoAr : EstadoPersonagem
    {
        public EstadoEspecial2NoAr(Personagem personagem)
            : base("Especial2NoAr", "ArEspecial02", personagem)
        {
            this.Especial = true;
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.Lucy.Float("Especial2NoAr.ImpulsoHorizontal"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.Lucy.Float("Especial2NoAr.ImpulsoVertical"); }
        }

        private float Gravidade
        {
            get { return Constantes.Lucy.Float("Especial2NoAr.Gravidade"); }
        }

        private int PrimeiroFrameCancel
        {
            get { return Constantes.Lucy.Int("Especial2NoAr.PrimeiroFrameCancel"); }
        }

        private int FrameSom
        {
            get { return Constantes.Lucy.Int("Especial2NoAr.FrameSom"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.Lucy.Int("Especial2NoAr.FrameImpulso"); }
        }

        private int TotalFrames
        {
            get { return Constantes.Lucy.Int("Especial2NoAr.TotalFrames"); }
        }

        private int InicioPausa
        {
            get { return Constantes.Lucy.Int("Especial2NoAr.InicioPausa"); }
        }

        private int FimPausa
        {
            get { return Constantes.Lucy.Int("Especial2NoAr.FimPausa"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }

        /// <summary>
        /// The window has no upper bound: every frame after PrimeiroFrameCancel allows a cancel
        /// until the state changes.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return (frame > this.PrimeiroFrameCancel);
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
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
                new FalaEstado("055", 4)
            };
        }

        /// <summary>
        /// The impulse is set here but only takes effect once Update starts calling AtualizarFisica
        /// at FrameImpulso.
        /// </summary>
        protected override void OnInicializar()
        {
            // Desvira.
            this.CorrigirLado(false);
            
            this.personagem.EstaControlavel = false;
            this.personagem.AplicarFisica(this.ImpulsoHorizontal, this.ImpulsoVertical, 0, 0, 0, this.Gravidade, true);
            // This spark goes on the front layer, while Especial1EmPe places the same spark type
            // behind.
            this.telaLuta.InserirSpark(new Especial(this.personagem), PosicaoNaCamada.Frente);
            this.personagem.Gana -= 200;

            ContainerDepositos ctDepositos = Servicos.Get<ContainerDepositos>();
            ctDepositos.DepositoSons.ObterSom("Magia_Pegando").Play();
        }

        public override void Update(int frameAtual)
        {
            // Fires one frame later for player one; with InicioPausa = 8, that is frame 9 for
            // player one and frame 8 for player two.
            if (frameAtual == this.InicioPausa + (this.personagem.IndiceJogador == IndiceJogador.Um ? 1 : 0))
                this.adversario.SlowMotion = new SlowMotion(this.TotalFrames, this.InicioPausa, this.FimPausa);

            if (frameAtual == FrameSom)
            {
                ContainerDepositos ctDepositos = Servicos.Get<ContainerDepositos>();
                ctDepositos.DepositoSons.ObterSom("Dash 1").Play();
            }

            // Before FrameImpulso the character neither moves nor checks for landing, so it hangs
            // at the position it had on entry.
            if (frameAtual < this.FrameImpulso)
                return;

            this.personagem.AtualizarFisica();

            // Y grows toward the floor here, so any value below AlturaChao means the character is
            // still airborne.
            if (this.personagem.Posicao.Y < this.cenario.AlturaChao)
                return;

            // Clamps any overshoot past the floor before the state change, so the next state and
            // the spark start exactly at floor height.
            this.personagem.Posicao = new Vector2(this.personagem.Posicao.X, this.cenario.AlturaChao);
            this.personagem.ControladorEstados.TrocarEstado("Especial2NoArCompleta", 1);
            // The spark faces opposite to the character.
            this.telaLuta.InserirSpark(new Dash(personagem.Posicao, !this.personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
        }
    }
}
