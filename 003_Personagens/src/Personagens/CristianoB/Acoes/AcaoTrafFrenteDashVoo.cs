/*
 * Action whose own check is only that the character is controllable; when it is, the action
 * reports itself as executed under its IdEstado.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoTrafFrenteDashVoo : AcaoPersonagem
	{
		public AcaoTrafFrenteDashVoo(Personagem personagem)
			: base("TrafFrenteDashVoo", "TrafFrenteDashVoo", "FrenteTraf", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var execucao = new ExecucaoAcao {IdEstado = IdEstado};

			if (personagem.EstaControlavel)
			{
				execucao.FoiExecutada = true;
			}

			return execucao;
		}
	}
}
