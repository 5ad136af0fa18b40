/*
 * Decides each frame whether this grounded action runs, returning the state id with execution and
 * cancel flags.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoTrafTrasEmPe : AcaoPersonagem
    {
        public AcaoTrafTrasEmPe(Personagem personagem)
            : base("TrafTrasEmPe", "TrafTrasEmPe", "TrasTraf", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            ExecucaoAcao resultado = new ExecucaoAcao() { IdEstado = IdEstado };
            if (personagem.EstaNoChao)
            {
                // When not controllable, the state's cancel window must be open, an attack state
                // must have landed a hit, and then the state must allow free cancels or Gana must
                // be at least 100; with Gana 80 in a non-free attack that hit, nothing runs.
                if (personagem.EstaControlavel)
                    resultado.FoiExecutada = true;
                else if (PodeCancelarNesteFrame())
                    if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
                        if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
                        {
                            resultado.FoiExecutada = true;
                            // Only the paid path is flagged; Gana itself is not changed here.
                            resultado.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                        }
            }
            return resultado;
        }
    }
}
