/*
 * Gate for this airborne action. It applies only in the air and fires either directly while the
 * character is controllable or as a cancel out of the current state.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoTrafBaixoNoAr : AcaoPersonagem
    {
        public AcaoTrafBaixoNoAr(Personagem personagem)
            : base("TrafBaixoNoAr", "TrafBaixoNoAr", "BaixoTraf", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = new ExecucaoAcao
                               {
                                   IdEstado = IdEstado
                               };

            if (!personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel)
                {
                    execucaoAcao.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    // Cancelling out of an attack state needs that attack to have hit. A
                    // free-cancel state then passes at any Gana; otherwise 100 Gana is needed and
                    // the result is flagged OcorreuCancelamento.
                    if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
                    {
                        if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
                        {
                            execucaoAcao.FoiExecutada = true;
                            execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                        }
                    }
                }
            }

            return execucaoAcao;
        }
    }
}
