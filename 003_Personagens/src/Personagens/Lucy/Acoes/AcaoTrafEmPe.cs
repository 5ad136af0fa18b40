/*
 * Decides whether the neutral ground attack starts this frame, and only on the ground. It runs
 * when the character is controllable. Otherwise it needs a cancel window in which the current
 * state is not an attack or has landed a hit, and the cancel must be free or Gana must be at least
 * 100.
 */
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Personagens.Lucy.Estados;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
	public class AcaoTrafEmPe : Jogabilidade.AcaoPersonagem
	{
		public AcaoTrafEmPe(Personagem personagem) : base("TrafEmPe", "TrafEmPe", "TrafSemDirecionais", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var execucao = new ExecucaoAcao { IdEstado = IdEstado };
			if (personagem.EstaNoChao)
			{
				if (personagem.EstaControlavel)
					execucao.FoiExecutada = true;
				else if (PodeCancelarNesteFrame())
				{
					if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
					{
						if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
						{
							execucao.FoiExecutada = true;
							// Flagged only for a cancel that is not free; for example, a non-free
							// cancel at Gana 120 sets it true.
							execucao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
						}
					}
				}
			}
			return execucao;
		}
	}
}
