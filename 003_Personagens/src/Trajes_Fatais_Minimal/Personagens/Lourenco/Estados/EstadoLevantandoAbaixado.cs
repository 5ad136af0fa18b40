using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoLevantandoAbaixado : EstadoPersonagem
	{
		public EstadoLevantandoAbaixado(Personagem personagem)
			: base("LevantandoAbaixado", "AbaixadoLevanta", personagem)
		{
		}

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			var ids = new List<string>();

			ids.Add("Especial2EmPe");
			ids.Add("Especial1EmPe");
			ids.Add(Ids.Acoes.Andando.TrafBaixoTrasEmPe);
			ids.Add(Ids.Acoes.Andando.TrafBaixoEmPe);
			ids.Add(Ids.Acoes.Andando.TrafCimaEmPe);
			ids.Add(Ids.Acoes.Andando.Agarrar);
			ids.Add(Ids.Acoes.Andando.TrafFrenteEmPe);
			ids.Add(Ids.Acoes.Andando.TrafTrasEmPe);
			ids.Add(Ids.Acoes.Andando.TrafEmPe);
			ids.Add(Ids.Acoes.Andando.PrepararDashFrente);
			ids.Add(Ids.Acoes.Andando.PrepararPuloTras);
			ids.Add(Ids.Acoes.Andando.PrepararPuloFrente);
			ids.Add(Ids.Acoes.Andando.PrepararPuloReto);
			ids.Add(Ids.Acoes.Andando.DefenderAbaixado);
			ids.Add(Ids.Acoes.Andando.DefenderEmPe);
			ids.Add(Ids.Acoes.Andando.AndarFrente);
			ids.Add(Ids.Acoes.Andando.AndarTras);
			ids.Add(Ids.Acoes.Andando.InterromperLevantar);

			return ids;
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
		}
		public override void Update(int frameAtual)
		{
			CorrigirLado(false);
			if(AnimacaoChegouAoFim())
				personagem.ControladorEstados.TrocarEstado(Ids.Estados.Gingando.Gingando, 1);
		}
	}
}
