/*
 * Decides whether the forward dash starts, and it only fires on the ground. A controllable
 * character dashes freely. Otherwise the dash can cancel the current move inside its cancel window
 * for at least 100 Gana.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoPrepararDashFrente : AcaoPersonagem
    {
        public AcaoPrepararDashFrente(Personagem personagem)
            : base("PrepararDashFrente", "PreparandoDashFrente", "FrenteFrente", personagem)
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
                    // This branch never checks CancelamentoGratis, so every cancel into the dash
                    // is flagged as a cancellation.
                    if (PodeCancelarNesteFrame() && personagem.Gana >= 100)
                    {
                        execucaoAcao.FoiExecutada = true;
                        execucaoAcao.OcorreuCancelamento = true;
                    }
                }
            }
            return execucaoAcao;
        }
    }
}
