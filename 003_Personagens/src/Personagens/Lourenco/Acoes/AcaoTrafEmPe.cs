/*
 * Decides whether the standing TrafEmPe action fires. It always fires when grounded and
 * controllable. Otherwise it fires only inside the current state's cancel window, only if that
 * state is not an attack or has landed a hit, and only if cancelling is free or Gana is at least
 * 100.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoTrafEmPe : AcaoPersonagem
    {
        public AcaoTrafEmPe(Personagem personagem)
            : base("TrafEmPe", "TrafEmPe", "TrafSemDirecionais", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var retorno = new ExecucaoAcao { IdEstado = IdEstado };

            if (personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel)
                {
                    retorno.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
                    {
                        if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
                        {
                            retorno.FoiExecutada = true;
                            // A free cancel is not flagged in OcorreuCancelamento; only the one
                            // allowed by Gana is.
                            retorno.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                        }
                    }
                }
            }

            return retorno;
        }
    }
}
