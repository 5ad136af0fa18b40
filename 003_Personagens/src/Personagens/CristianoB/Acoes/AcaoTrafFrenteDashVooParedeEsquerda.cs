/*
 * Wall-dash action for the left wall. It fires only when the character is controllable and its X
 * position equals the stage's left-wall X exactly.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes {
    public class AcaoTrafFrenteDashVooParedeEsquerda : AcaoPersonagem {

        #region Construtores

        public AcaoTrafFrenteDashVooParedeEsquerda(Personagem personagem)
            : base("TrafFrenteDashVooParedeEsquerda", "TrafFrenteDashVooParedeEsquerda", "DireitaTraf", personagem) {
            // nenhum
        }

        #endregion

        #region Métodos

        /// <summary>
        /// This is an exact float equality test, so a position even slightly off XParedeEsquerda
        /// does not qualify.
        /// </summary>
        public override ExecucaoAcao ExecucaoAcaoNesteFrame() {
            return new ExecucaoAcao {
                FoiExecutada = this.personagem.EstaControlavel && this.personagem.Posicao.X == this.telaLuta.Cenario.XParedeEsquerda,
                IdEstado = this.IdEstado
            };
        }

        #endregion
    }
}
