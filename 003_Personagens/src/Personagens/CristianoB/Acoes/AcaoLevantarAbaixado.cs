/*
 * Each frame, this action counts as executed only when the character is both controllable and on
 * the ground. The result always carries this action's state id.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoLevantarAbaixado : AcaoPersonagem
	{
		public AcaoLevantarAbaixado(Personagem personagem)
			: base("LevantarAbaixado", "LevantandoAbaixado", "SoltarBaixo", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			bool foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao;
			return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
		}
	}
}
