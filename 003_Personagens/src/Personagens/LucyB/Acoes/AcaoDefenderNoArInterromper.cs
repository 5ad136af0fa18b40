/*
 * Action that ends an air block on the "SoltarTras" input. It fires only while the character is
 * controllable and airborne, and reads horizontal direction mirrored when the opponent is on the
 * left.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes {
    public class AcaoDefenderNoArInterromper : AcaoPersonagem {

        #region Construtores

        public AcaoDefenderNoArInterromper(Personagem personagem)
            : base("DefenderNoArInterromper", "DefenderNoArFim", "SoltarTras", personagem) {
            // nenhum
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Mirroring follows the opponent's side, so "back" keeps meaning away from the opponent on
        /// either side.
        /// </summary>
        public override bool InverterDirecionalHorizontal {
            get { return this.AdversarioEstaNaEsquerda(); }
        }

        #endregion

        #region Métodos

        public override ExecucaoAcao ExecucaoAcaoNesteFrame() {
            // Não executa a ação se estiver no chão.
            bool foiExecutada = this.personagem.EstaControlavel && !this.personagem.EstaNoChao;

            return new ExecucaoAcao {
                FoiExecutada = foiExecutada,
                IdEstado = this.IdEstado
            };
        }

        #endregion
    }
}
