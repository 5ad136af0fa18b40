/*
 * Unlike the standing TrafBaixo actions, this one only checks that the character is controllable
 * and has no ground test, so it can fire in the air. The result always carries the state id.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoTrafBaixoDashVoo : AcaoPersonagem
	{
		public AcaoTrafBaixoDashVoo(Personagem personagem)
			: base("TrafBaixoDashVoo", "TrafBaixoDashVoo", "BaixoTraf", personagem) { }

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
