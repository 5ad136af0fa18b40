/*
 * Air attack gate with two routes. A controllable airborne character always executes it. Otherwise
 * it can cancel into it only when: cancelling is allowed this frame; the current state is not an
 * attack or has landed a hit; and Gana is at least 100.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoTrafNoAr : AcaoPersonagem
    {
        public AcaoTrafNoAr(Personagem personagem) : base("TrafNoAr", "TrafNoAr", "TrafPermitindoCima", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var retorno = new ExecucaoAcao {IdEstado = IdEstado};

            if (!personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel)
                {
                    retorno.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
                    {
                        if (personagem.Gana >= 100)
                        {
                            // Gana 100 passes and 99 does not; this check only reads Gana.
                            // OcorreuCancelamento marks that the cancel route was taken.
                            retorno.FoiExecutada = true;
                            retorno.OcorreuCancelamento = true;
                        }
                    }
                }   
            }
            

            return retorno;
        }
    }
}
