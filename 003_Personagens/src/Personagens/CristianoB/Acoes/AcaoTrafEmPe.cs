/*
 * Standing attack action: fires on the ground when controllable, or as a cancel that costs 100
 * gauge unless it is free.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoTrafEmPe : AcaoPersonagem
	{
		public AcaoTrafEmPe(Personagem personagem) :
			base("TrafEmPe", "TrafEmPe", "TrafSemDirecionais", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var execucaoAcao = new ExecucaoAcao { IdEstado = IdEstado };
			if (personagem.EstaNoChao)
			{
				if (personagem.EstaControlavel)
				{
					execucaoAcao.FoiExecutada = true;
				}
				else if (PodeCancelarNesteFrame())
				{
					// An attack state can be cancelled only once it has landed a hit; non-attack
					// states need no hit.
					if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
					{
						if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
						{
							execucaoAcao.FoiExecutada = true;
							execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
						}
					}
				}
			}
			return execucaoAcao;
		}
	}
}
