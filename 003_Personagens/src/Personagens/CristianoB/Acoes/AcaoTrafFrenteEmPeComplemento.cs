/*
 * Follow-up action that fires only while the character is in TrafFrenteEmPe, the opponent is in
 * Dano01, a body hit has landed and the current frame allows cancelling.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoTrafFrenteEmPeComplemento : AcaoPersonagem
	{
		public AcaoTrafFrenteEmPeComplemento(Personagem personagem)
			: base("TrafFrenteEmPeComplemento", "TrafFrenteEmPeComplemento", "FrenteTraf", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var execucao = new ExecucaoAcao { IdEstado = IdEstado };

			if (EstadoPersonagem.Id == "TrafFrenteEmPe" &&
				EstadoAdversario.Id == "Dano01" &&
				EstadoPersonagem.AcertouCorpo &&
				PodeCancelarNesteFrame())
			{
				execucao.FoiExecutada = true;
			}

			return execucao;
		}
	}
}
