/*
 * Airborne down-Traf attack with two-phase gravity. On entry it launches the character vertically
 * with ImpulsoVertical under GravidadeSubida and adds 10 Gana. Once the rise stops, Update zeroes
 * the vertical speed and swaps to GravidadeDescida. It then steps physics and switches to
 * "TrafBaixoNoArPousando" on reaching floor height. All tuning numbers come from
 * New.Constantes.CristianoB by key.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados {
    public class EstadoTrafBaixoNoAr : EstadoPersonagem {

        #region Construtores

        public EstadoTrafBaixoNoAr(Personagem personagem)
            : base("TrafBaixoNoAr", "ArTrafBaixo", personagem) {
            // nenhum
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Each read looks the value up by key again; nothing is cached in the state.
        /// </summary>
        private float GravidadeSubida {
            get { return New.Constantes.CristianoB.Float("TrafBaixoNoAr.GravidadeSubida"); }
        }

        private float GravidadeDescida {
            get { return New.Constantes.CristianoB.Float("TrafBaixoNoAr.GravidadeDescida"); }
        }

        private float ImpulsoVertical {
            get { return New.Constantes.CristianoB.Float("TrafBaixoNoAr.ImpulsoVertical"); }
        }

        private int PrimeiroFrameCancel {
            get { return New.Constantes.CristianoB.Int("TrafBaixoNoAr.PrimeiroFrameCancel"); }
        }

        public override bool DeAtaque {
            get { return true; }
        }

        private int FrameImpulso {
            get { return New.Constantes.CristianoB.Int("TrafBaixoNoAr.FrameImpulso"); }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// The window opens strictly after PrimeiroFrameCancel: with a value of 10, frames 11
        /// onward may cancel, with no upper bound.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame) {
            return frame > this.PrimeiroFrameCancel;
        }

        /// <summary>
        /// Air follow-ups only; "TrafBaixoNoAr" itself is absent, so this state cannot cancel into
        /// itself.
        /// </summary>
        protected override System.Collections.Generic.ICollection<string> GerarIdsProximasAcoesPossiveis() {
            return new List<string> { "Especial1NoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "IniciarVoo", "TrafNoAr" };
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = false;

            // Only the vertical components are replaced; horizontal speed and acceleration carry
            // over from the previous state.
            this.personagem.Velocidade = new Vector2(this.personagem.Velocidade.X, this.ImpulsoVertical);
            this.personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, this.GravidadeSubida);
            this.personagem.Gana += 10;
        }

        public override void Update(int frameAtual) {
            // The whoosh sound plays on exactly one frame, FrameImpulso.
            if ( frameAtual == this.FrameImpulso ) {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            // Testing the acceleration against GravidadeSubida makes the swap run once: after it,
            // Aceleracao.Y holds GravidadeDescida and the condition stops matching (unless both
            // constants are equal).
            if ( this.personagem.Velocidade.Y >= 0 && this.personagem.Aceleracao.Y == this.GravidadeSubida ) {
                this.personagem.Velocidade = new Vector2(this.personagem.Velocidade.X, 0);
                this.personagem.Aceleracao = new Vector2(this.personagem.Aceleracao.X, this.GravidadeDescida);
            }

            this.personagem.AtualizarFisica();

            // Landing is detected by Y reaching or passing AlturaChao, checked after the physics
            // step of the same frame.
            if ( this.personagem.Posicao.Y >= this.cenario.AlturaChao ) {
                this.personagem.ControladorEstados.TrocarEstado("TrafBaixoNoArPousando", 1);
            }
        }

        #endregion
    }
}
