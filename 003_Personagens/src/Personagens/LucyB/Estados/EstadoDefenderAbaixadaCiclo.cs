/*
 * Crouching block loop with a block-stun countdown in FramesParaFicarControlavel. On entry the
 * count is taken from EstadoDefenderEmPeCiclo when that is the current state, otherwise it starts
 * at 0. Each block resets it to 15 and removes control. Update counts down, restores control at 0,
 * and leaves for "DefenderAbaixadaFim" once the opponent's state is no longer DeAtaque.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados {
    public class EstadoDefenderAbaixadaCiclo : EstadoPersonagem {

        #region Construtores

        public EstadoDefenderAbaixadaCiclo(Personagem personagem) : base("DefenderAbaixadaCiclo", "DefesaBaixo01", personagem) {
            // nenhum
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Frames left before control returns; 0 means the character is already controllable.
        /// </summary>
        public int FramesParaFicarControlavel { get; set; }

        #endregion

        #region Métodos

        protected override System.Collections.Generic.ICollection<string> GerarIdsProximasAcoesPossiveis() {
            return new List<string> { "Especial2EmPe", "Especial1EmPe", "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "ContraAtacar", "TrafFrenteEmPe", "TrafTrasEmPe",
                "TrafEmPe", "PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", "AndarFrente", "DefenderEmPeCiclo",
                "DefenderAbaixadaInterromper" };
        }

        protected override void OnInicializar() {
            // Carrying the count over means switching from a standing block mid-stun keeps the
            // remaining stun: 6 frames left there gives 6 more Updates here before control
            // returns.
            this.FramesParaFicarControlavel = this.personagem.ControladorEstados.EstadoAtual is EstadoDefenderEmPeCiclo
                ? ((EstadoDefenderEmPeCiclo) this.personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel
                : 0;

            this.personagem.EstaControlavel = this.FramesParaFicarControlavel == 0;
        }

        protected override void OnDefendendo() {
            this.personagem.EstaControlavel = false;
            // A fresh block restarts the full 15-frame stun, even if an earlier countdown had not
            // finished.
            this.FramesParaFicarControlavel = 15;
        }

        public override void Update(int frameAtual) {
            // Trace from 15: each Update subtracts one, and control is restored on the Update that
            // reaches 0, the fifteenth.
            if ( this.FramesParaFicarControlavel > 0 ) {
                this.FramesParaFicarControlavel--;
                if ( this.FramesParaFicarControlavel == 0 ) {
                    this.personagem.EstaControlavel = true;
                }
            }

            this.personagem.AtualizarFisica();
            this.CorrigirLado(false);

            // The cast requires the opponent's EstadoAtual to be an EstadoPersonagem.
            if ( !((EstadoPersonagem) this.adversario.ControladorEstados.EstadoAtual).DeAtaque ) {
                this.personagem.ControladorEstados.TrocarEstado("DefenderAbaixadaFim", 1);
            }
        }

        #endregion
    }
}
