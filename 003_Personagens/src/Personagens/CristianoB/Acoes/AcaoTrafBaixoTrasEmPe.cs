/*
 * Standing down-back Traf action, usable only on the ground. It fires for a controllable
 * character, or from a non-attack state whose cancel window is open and which allows free cancels.
 * It never flags a cancel and never looks at Gana.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoTrafBaixoTrasEmPe : AcaoPersonagem
    {
        public AcaoTrafBaixoTrasEmPe(Personagem personagem)
            : base("TrafBaixoTrasEmPe", "TrafBaixoTrasEmPe", "BaixoTrasTraf", personagem) {}

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var execucaoAcao = new ExecucaoAcao { IdEstado = IdEstado };
            if (personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel ||
                    (!EstadoPersonagem.DeAtaque && PodeCancelarNesteFrame() && EstadoPersonagem.CancelamentoGratis))
                {
                    execucaoAcao.FoiExecutada = true;
                }
            }
            return execucaoAcao;
        }
    }
}
