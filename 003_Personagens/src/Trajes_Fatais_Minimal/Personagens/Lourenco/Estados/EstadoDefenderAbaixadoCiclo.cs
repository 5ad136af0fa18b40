using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoDefenderAbaixadoCiclo : EstadoPersonagem
	{
		public EstadoDefenderAbaixadoCiclo(Personagem personagem)
			: base("DefenderAbaixadoCiclo", "DefesaBaixa01", personagem)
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
			ids.Add(Ids.Acoes.Andando.ContraAtacar);
			ids.Add(Ids.Acoes.Andando.TrafFrenteEmPe);
			ids.Add(Ids.Acoes.Andando.TrafTrasEmPe);
			ids.Add(Ids.Acoes.Andando.TrafEmPe);
			ids.Add(Ids.Acoes.Andando.PrepararDashTras);
			ids.Add(Ids.Acoes.Andando.PrepararDashFrente);
			ids.Add(Ids.Acoes.Andando.PrepararPuloTras);
			ids.Add(Ids.Acoes.Andando.PrepararPuloFrente);
			ids.Add(Ids.Acoes.Andando.PrepararPuloReto);
			ids.Add(Ids.Acoes.Andando.AndarFrente);
			ids.Add(Ids.Acoes.Andando.DefenderEmPeCiclo);
			ids.Add(Ids.Acoes.Andando.DefenderAbaixadoInterromper);

			return ids;
		}

		protected override void OnInicializar()
		{
			if(personagem.ControladorEstados.EstadoAtual is EstadoDefenderEmPeCiclo)
				FramesParaFicarControlavel =
					((EstadoDefenderEmPeCiclo)personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel;
			else
				FramesParaFicarControlavel = 0;

			personagem.EstaControlavel = FramesParaFicarControlavel == 0;
		}

		public int FramesParaFicarControlavel { get; set; }
		protected override void OnDefendendo()
		{
			personagem.EstaControlavel = false;
			FramesParaFicarControlavel = 15;
		}

		public override void Update(int frameAtual)
		{
			if(FramesParaFicarControlavel > 0)
			{
				FramesParaFicarControlavel--;
				if(FramesParaFicarControlavel == 0)
					personagem.EstaControlavel = true;
			}
			personagem.AtualizarFisica();
			CorrigirLado(false);
			if (!adversario.ControladorEstados.EstadoAtual.DeAtaque)
				personagem.ControladorEstados.TrocarEstado(Ids.Estados.Defesa.DefenderAbaixadoFim, 1);
		}
	}
}
