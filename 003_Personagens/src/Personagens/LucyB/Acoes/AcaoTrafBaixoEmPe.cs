/*
 * This action handles the standing down Traf and fires only on the ground. It fires directly when
 * the character is controllable, or as a cancel from the current state under cancel-window, hit
 * and Gana conditions.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
	public class AcaoTrafBaixoEmPe : AcaoPersonagem
	{
		public AcaoTrafBaixoEmPe(Personagem personagem)
			: base("TrafBaixoEmPe", "TrafBaixoEmPe", "BaixoTraf", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var execucao = new ExecucaoAcao { IdEstado = IdEstado };

			if (personagem.EstaNoChao)
			{
				if (personagem.EstaControlavel)
				{
					execucao.FoiExecutada = true;
				}

				else if (PodeCancelarNesteFrame() && (!EstadoPersonagem.DeAtaque || PegouAlgumHit) &&
					(EstadoPersonagem.CancelamentoGratis || personagem.Gana >= 100))
				{
					// For example, a non-free attack state that landed a hit, with 100 Gana,
					// passes and is flagged as a cancel. With 99 Gana it fails.
					execucao.FoiExecutada = true;
					execucao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
				}
			}

			return execucao;
		}
	}
}
