/*
 * Gates the standing back-traf. It starts freely when the character is grounded and controllable,
 * and otherwise only as a cancel that needs a free-cancel state or at least 100 Gana.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
    public class AcaoTrafTrasEmPe : AcaoPersonagem
    {
        /// <summary>
        /// Uses the same TrasTraf input as AcaoLevantarTrafTras.
        /// </summary>
        public AcaoTrafTrasEmPe(Personagem personagem) : base("TrafTrasEmPe", "TrafTrasEmPe", "TrasTraf", personagem) { }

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
                    // An attacking state can be cancelled into this move only once PegouAlgumHit
                    // holds. A state that is not an attack skips that requirement.
                    if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
                    {
                        if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
                        {
                            execucao.FoiExecutada = true;
                            execucao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                        }
                    }
                }
            }
            return execucao;
        }
    }
}
