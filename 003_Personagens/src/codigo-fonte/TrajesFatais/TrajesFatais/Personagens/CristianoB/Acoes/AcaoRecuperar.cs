using Zalvovo.Engine.Entradas;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.CristianoB.Estados;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoRecuperar : AcaoPersonagem
	{
		public AcaoRecuperar(Personagem personagem)
			: base(Ids.Acao.Recuperar, null, Ids.Animacao.TrafRecuperar, personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var execucao = new ExecucaoAcao { FoiExecutada = false };

			if (EstadoPersonagem.Id == Ids.Estado.Dano02)
			{
				(EstadoPersonagem as EstadoDano02).TentandoRecuperar();
			}

			return execucao;
		}
	}
}
