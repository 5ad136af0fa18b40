using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	public class EstadoVirandoAbaixado : EstadoPersonagem
	{
		public EstadoVirandoAbaixado(Personagem personagem)
			: base("VirandoAbaixado", "AbaixaVira", personagem) { }

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				Ids.Acao.Especial2EmPe, Ids.Acao.Especial1EmPe,
				Ids.Acao.TrafBaixoTrasEmPe, Ids.Acao.TrafBaixoEmPe, Ids.Acao.TrafCimaEmPe,
				Ids.Acao.Agarrar, Ids.Acao.TrafFrenteEmPe, Ids.Acao.TrafTrasEmPe, Ids.Acao.TrafEmPe,
				Ids.Acao.PrepararDashTras, Ids.Acao.PrepararDashFrente,
				Ids.Acao.PrepararPuloTras, Ids.Acao.PrepararPuloFrente, Ids.Acao.PrepararPuloReto,
				Ids.Acao.DefenderAbaixado, Ids.Acao.DefenderEmPe,
				Ids.Acao.AndarFrente, Ids.Acao.AndarTras, Ids.Acao.LevantarAbaixado
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			personagem.EstaNoChao = true;
		}

		public override void Update(int frameAtual)
		{
			if (AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado(Ids.Estado.Abaixado);
				return;
			}

			CorrigirLado(true);
		}
	}
}
