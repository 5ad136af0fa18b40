/*
 * Decides each frame whether the airborne down-Traf action fires, and only ever while the
 * character is off the ground. A controllable character fires it outright. Otherwise it can only
 * cancel the current state: the state's cancel window must be open, the state must either not be
 * an attack or have landed a hit, and the cancel must be free or Gana must be at least 100.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.Cristiano.Estados;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes {
    public class AcaoTrafBaixoNoAr : AcaoPersonagem {

        #region Construtores

        public AcaoTrafBaixoNoAr(Personagem personagem)
            : base("TrafBaixoNoAr", "TrafBaixoNoAr", "BaixoTraf", personagem) {
            // nenhum
        }

        #endregion

        #region Métodos

        public override ExecucaoAcao ExecucaoAcaoNesteFrame() {
            ExecucaoAcao execucaoAcao = new ExecucaoAcao { IdEstado = this.IdEstado };

            // Não executa a ação se estiver no chão.
            if ( !this.personagem.EstaNoChao ) {
                if ( this.personagem.EstaControlavel ) {
                    execucaoAcao.FoiExecutada = true;
                }
                else {
                    // Cancel path: the character is locked in a state, so the action only fires
                    // inside that state's cancel window.
                    if ( this.PodeCancelarNesteFrame() ) {
                        if ( !EstadoPersonagem.DeAtaque || this.PegouAlgumHit ) {
                            if ( EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100 ) {
                                execucaoAcao.FoiExecutada = true;
                                // A paid cancel is flagged so the caller can tell it apart from a
                                // free one; free cancels report false here.
                                execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                            }
                        }
                    }
                }
            }

            return execucaoAcao;
        }

        #endregion
    }
}
