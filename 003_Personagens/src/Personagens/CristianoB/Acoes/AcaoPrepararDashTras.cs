/*
 * Back-dash preparation action that works only on the ground. A controllable character starts it
 * freely. A character held in another state can use it only inside that state's cancel window and
 * with Gana of at least 100; that use is flagged as a cancel.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoPrepararDashTras : AcaoPersonagem
    {
        public AcaoPrepararDashTras(Personagem personagem)
            : base("PrepararDashTras", "PreparandoDashTras", "TrasTras", personagem) {}

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = new ExecucaoAcao { IdEstado = IdEstado };
            if (personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel)
                {
                    execucaoAcao.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame() && personagem.Gana >= 100)
                {
                    execucaoAcao.FoiExecutada = true;
                    execucaoAcao.OcorreuCancelamento = true;
                }
            }
            return execucaoAcao;
        }
    }
}
