/*
 * Starts the grounded down-Traf attack at once for a controllable character. Otherwise it needs
 * the current state's cancel window, a non-attacking state or a landed hit, and either a free
 * cancel or at least 100 gana.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.Personagens.Lourenco.Estados;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
	public class AcaoTrafBaixoEmPe : AcaoPersonagem
	{
		public AcaoTrafBaixoEmPe(Personagem personagem) : base("TrafBaixoEmPe", "TrafBaixoEmPe", "BaixoTraf", personagem)
		{
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			ExecucaoAcao acao = new ExecucaoAcao { IdEstado = IdEstado };
			if (personagem.EstaNoChao)
			{
				if (personagem.EstaControlavel)
				{
					acao.FoiExecutada = true;
				}
				else if (PodeCancelarNesteFrame())
				{
					if (!EstadoPersonagem.DeAtaque || PegouAlgumHit)
					{
						if (EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100)
						{
							acao.FoiExecutada = true;
							// Only a paid cancel is flagged. In a non-free state, Gana 100
							// executes with OcorreuCancelamento true, Gana 99 does not execute,
							// and a free cancel reports false.
							acao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
						}
					}
				}
			}
			return acao;
		}
	}
}
