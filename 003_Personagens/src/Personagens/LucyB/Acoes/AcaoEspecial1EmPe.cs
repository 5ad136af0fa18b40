/*
 * This standing special has Gana thresholds and fires only on the ground. It fires directly when
 * the character is controllable with at least 200 Gana. Otherwise it fires as a cancel inside an
 * open cancel window, needing 200 Gana for a free cancel or 300 for a paid one.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
	public class AcaoEspecial1EmPe : AcaoPersonagem
	{
		public AcaoEspecial1EmPe(Personagem personagem)
			: base("Especial1EmPe", "Especial1EmPe", "BaixoBaixoTraf", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var execucao = new ExecucaoAcao { IdEstado = IdEstado };

			if (personagem.EstaNoChao)
			{
				if (personagem.EstaControlavel && personagem.Gana >= 200)
				{
					execucao.FoiExecutada = true;
				}

				else if (PodeCancelarNesteFrame() &&
					((EstadoPersonagem.CancelamentoGratis && personagem.Gana >= 200) || personagem.Gana >= 300))
				{
					// For example, Gana 250 in a non-free window fails, while 300 succeeds with
					// OcorreuCancelamento true.
					execucao.FoiExecutada = true;
					execucao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
				}
			}

			return execucao;
		}
	}
}
