/*
 * Decides whether Lucy's standing back attack starts this frame, using the same rules as her
 * standing down attack. It must start on the ground, either while controllable or by cancelling
 * within the window. A cancelled attack state must already have hit, and a cancel that is not free
 * needs Gana of at least 100.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
	public class AcaoTrafTrasEmPe : AcaoPersonagem
	{
		public AcaoTrafTrasEmPe(Personagem personagem)
			: base("TrafTrasEmPe", "TrafTrasEmPe", "TrasTraf", personagem)
		{
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var execucaoAcao = new ExecucaoAcao() { IdEstado = IdEstado };
			if (personagem.EstaNoChao)
			{
				if (personagem.EstaControlavel)
					execucaoAcao.FoiExecutada = true;
				else if (PodeCancelarNesteFrame())
				{
					if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
					{
						if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
						{
							execucaoAcao.FoiExecutada = true;
							// With a free cancel the move runs without being flagged as a cancel.
							execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
						}
					}
				}
			}
			return execucaoAcao;
		}
	}
}
