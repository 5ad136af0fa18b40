/*
 * Decides each frame whether the airborne forward attack may start. It only runs while the
 * character is off the ground, either freely when the character is controllable or by cancelling
 * the current state.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
    public class AcaoTrafFrenteNoAr : AcaoPersonagem
    {
        public AcaoTrafFrenteNoAr(Personagem personagem)
            : base("TrafFrenteNoAr", "TrafFrenteNoAr", "FrenteTraf", personagem)
        { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            ExecucaoAcao execucaoAcao = new ExecucaoAcao { IdEstado = IdEstado };

            if (!personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel)
                {
                    // Being controllable is enough, so no cancel is reported.
                    execucaoAcao.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame() && (!EstadoPersonagem.DeAtaque || PegouAlgumHit) && (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100))
                {
                    // Cancelling needs an open cancel window and a landed hit if the state is an
                    // attack. It also needs a free cancel or a Gana of at least 100.
                    execucaoAcao.FoiExecutada = true;
                    // This is true only when the Gana threshold allowed the cancel; with Gana at
                    // 120 in a state without a free cancel, the result is executed and cancelled.
                    execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                }
            }

            // On the ground, or with no route allowed, FoiExecutada is left unset.
            return execucaoAcao;
        }
    }
}
