/*
 * This action never reports itself as executed. Instead, while the current state is Dano02, each
 * frame it calls TentandoRecuperar on that state, and any recovery is left to EstadoDano02.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.CristianoB.Estados;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoRecuperar : AcaoPersonagem
	{
		public AcaoRecuperar(Personagem personagem)
			: base("Recuperar", null, "TrafRecuperar", personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			// FoiExecutada is false on every path, and no state id is set on the result.
			var execucao = new ExecucaoAcao { FoiExecutada = false };

			if (EstadoPersonagem.Id == "Dano02")
			{
				(EstadoPersonagem as EstadoDano02).TentandoRecuperar();
			}

			return execucao;
		}
	}
}
