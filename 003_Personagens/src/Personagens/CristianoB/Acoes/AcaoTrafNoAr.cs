/*
 * Airborne neutral Traf action. In the air it fires for a controllable character. Otherwise it
 * needs an open cancel window, a non-attack state or an attack that has hit, and Gana of at least
 * 100. Unlike the forward version it has no free-cancel route, so every such use is flagged as a
 * cancel.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoTrafNoAr : AcaoPersonagem
    {
        public AcaoTrafNoAr(Personagem personagem)
            : base("TrafNoAr", "TrafNoAr", "TrafPermitindoCima", personagem) {}

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = new ExecucaoAcao { IdEstado = IdEstado };
            if (!personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel)
                {
                    execucaoAcao.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
                    {
                        if (personagem.Gana >= 100)
                        {
                            execucaoAcao.FoiExecutada = true;
                            execucaoAcao.OcorreuCancelamento = true;
                        }
                    }
                }
            }
            return execucaoAcao;
        }
    }
}
