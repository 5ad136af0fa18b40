/*
 * Decides each frame whether the forward standing attack may start. It works only on the ground:
 * at once when the character is controllable, or otherwise as a cancel out of the current state
 * within its cancel window.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes {

    public class AcaoTrafFrenteEmPe : AcaoPersonagem {

        public AcaoTrafFrenteEmPe(Personagem personagem) : base("TrafFrenteEmPe", "TrafFrenteEmPe", "FrenteTraf", personagem) {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame() {
            var retorno = new ExecucaoAcao {
                IdEstado = IdEstado
            };

            if (personagem.EstaNoChao) {
                if (personagem.EstaControlavel) {
                    retorno.FoiExecutada = true;
                } else if (this.PodeCancelarNesteFrame()) {
                    // A cancel is allowed out of a state that is not an attack, or out of an
                    // attack that has already landed a hit.
                    if (!this.EstadoPersonagem.DeAtaque || this.PegouAlgumHit) {
                        if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100) {
                            retorno.FoiExecutada = true;
                            // Free-cancel states cost nothing; otherwise at least 100 gauge is
                            // needed and the result is flagged as a paid cancel.
                            retorno.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                        }
                    }
                }
            }

            return retorno;
        }
    }
}
