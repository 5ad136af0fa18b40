/*
 * This action fires only when the character stands on the ground and is controllable. Otherwise
 * the result keeps the state id and leaves FoiExecutada at its default.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoLevantarTrafFrente : AcaoPersonagem
	{
		public AcaoLevantarTrafFrente(Personagem personagem)
			: base("LevantarTrafFrente", "LevantarTrafFrente", "FrenteTraf", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var execucao = new ExecucaoAcao { IdEstado = IdEstado };

			if (personagem.EstaNoChao && personagem.EstaControlavel)
			{
				execucao.FoiExecutada = true;
			}

			return execucao;
		}
	}
}
