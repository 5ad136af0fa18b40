/*
 * Lets LucyB start the forward-dash preparation on the ground. It starts freely when controllable,
 * or inside a cancel window by paying for a cancel that needs 100 Gana.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoPrepararDashFrente : AcaoPersonagem
    {
        public AcaoPrepararDashFrente(Personagem personagem) : base("PrepararDashFrente", "PreparandoDashFrente", "FrenteFrente", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucao = new ExecucaoAcao { IdEstado = IdEstado };
            if (personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel)
                {
                    execucao.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    // Unlike the traf actions, this one ignores CancelamentoGratis. Even a
                    // free-cancel state needs 100 Gana here and always flags the cancel.
                    if (personagem.Gana >= 100)
                    {
                        execucao.FoiExecutada = true;
                        execucao.OcorreuCancelamento = true;
                    }
                }
            }
            return execucao;
        }
    }
}
