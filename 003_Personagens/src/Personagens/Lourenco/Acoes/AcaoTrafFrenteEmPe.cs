/*
 * Decides whether the forward standing traf starts, and it only fires on the ground. A
 * controllable character attacks freely. Otherwise it can cancel the current move inside its
 * cancel window.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoTrafFrenteEmPe : AcaoPersonagem
    {
        public AcaoTrafFrenteEmPe(Personagem personagem)
            : base("TrafFrenteEmPe", "TrafFrenteEmPe", "FrenteTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = new ExecucaoAcao { IdEstado = this.IdEstado };

            if (this.personagem.EstaNoChao)
            {
                if (this.personagem.EstaControlavel)
                {
                    execucaoAcao.FoiExecutada = true;
                }
                else
                {
                    if (PodeCancelarNesteFrame())
                    {
                        // An attack state can be cancelled only after it has landed a hit. A state
                        // that is not an attack has no such requirement.
                        if (!EstadoPersonagem.DeAtaque || this.PegouAlgumHit)
                        {
                            // A free cancel needs no Gana, and any other cancel needs at least
                            // 100. OcorreuCancelamento is set only for the paid case.
                            if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
                            {
                                execucaoAcao.FoiExecutada = true;
                                execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                            }
                        }
                    }
                }
            }

            return execucaoAcao;
        }
    }
}
