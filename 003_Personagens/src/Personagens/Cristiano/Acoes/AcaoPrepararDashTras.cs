/*
 * Decides whether a double-back input ("TrasTras") enters "PreparandoDashTras". It is allowed on
 * the ground when controllable, or as a cancel that needs Gana.
 */
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoPrepararDashTras : AcaoPersonagem
    {
        public AcaoPrepararDashTras(Personagem personagem)
            : base("PrepararDashTras", "PreparandoDashTras", "TrasTras", personagem)
        {
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucao = new ExecucaoAcao() { IdEstado = IdEstado };
            // Nothing fires in the air, so IdEstado is returned with FoiExecutada left false.
            if (personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel)
                {
                    execucao.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame() && personagem.Gana >= 100)
                {
                    // This is the cancel path: it needs the current state's cancel window open and
                    // Gana of 100 or more. OcorreuCancelamento separates it from an ordinary
                    // start.
                    execucao.FoiExecutada = true;
                    execucao.OcorreuCancelamento = true;
                }
            }
            return execucao;
        }
    }
}
