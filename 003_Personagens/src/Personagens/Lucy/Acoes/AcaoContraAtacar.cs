/*
 * Counter-attack action that fires only when the character is grounded, its sprite animation is on
 * frame 1, and Gana is at least 100.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes {
    public class AcaoContraAtacar : AcaoPersonagem {

        #region Construtores

        public AcaoContraAtacar(Personagem personagem)
            : base("ContraAtacar", "ContraAtacar", "FrenteTrafSimultaneo", personagem) {
            // nenhum
        }

        #endregion

        #region Métodos

        public override ExecucaoAcao ExecucaoAcaoNesteFrame() {
            ExecucaoAcao execucaoAcao = new ExecucaoAcao { IdEstado = this.IdEstado };

            // The frame test ties the counter to exactly FrameAtual 1 of whatever animation is
            // playing, so any other frame rejects it even with enough Gana.
            if ( this.personagem.EstaNoChao && this.personagem.Sprite.ControladorAnimacoes.FrameAtual == 1 && personagem.Gana >= 100 ) {
                execucaoAcao.FoiExecutada = true;
            }

            return execucaoAcao;
        }

        #endregion
    }
}
