using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
	public class EstadoParandoAndarTras : EstadoPersonagem
	{
		public EstadoParandoAndarTras(Personagem personagem)
			: base("ParandoAndarTras", "CaminhaTrasPara", personagem) { }

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				Ids.Acao.Especial2EmPe, Ids.Acao.Especial1EmPe,
				Ids.Acao.TrafBaixoTrasEmPe, Ids.Acao.TrafBaixoEmPe, Ids.Acao.TrafCimaEmPe,
				Ids.Acao.Agarrar, Ids.Acao.TrafFrenteEmPe, Ids.Acao.TrafTrasEmPe, Ids.Acao.TrafEmPe,
				Ids.Acao.PrepararDashTras, Ids.Acao.PrepararDashFrente,
				Ids.Acao.PrepararPuloTras, Ids.Acao.PrepararPuloFrente, Ids.Acao.PrepararPuloReto,
				"DefenderAbaixada", Ids.Acao.DefenderEmPe,
				Ids.Acao.Abaixar, Ids.Acao.AndarFrente, Ids.Acao.AndarTras
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f);
		}

		public override void Update(int frameAtual)
		{
			if (AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado(Ids.Estado.Gingando);
			}
		}
	}
}
