/*
 * Decides on each frame whether Lucy's forward air attack may start. It applies only while she is
 * airborne. It runs directly when she is controllable. Otherwise it can cancel the current state,
 * but only inside the cancel window, only when the state is not an attack or has landed a hit, and
 * only if the cancel is free or gana is at least 100.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    using Jogabilidade;

    public class AcaoTrafFrenteNoAr : AcaoPersonagem
    {
        public AcaoTrafFrenteNoAr(Personagem personagem) : base("TrafFrenteNoAr", "TrafFrenteNoAr", "FrenteTraf", personagem) { }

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
                        if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
                        {
                            execucaoAcao.FoiExecutada = true;
                            // The flag is set only when the cancel needed gana. With gana 120 and
                            // a non-free cancel, the action runs and this is true. With a free
                            // cancel it stays false at any gana.
                            execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                        }
                    }
                }
            }

            return execucaoAcao;
        }
    }
}
