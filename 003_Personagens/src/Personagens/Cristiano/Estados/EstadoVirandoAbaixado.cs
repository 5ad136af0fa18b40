/*
 * Crouched turn-around. The character stays grounded and controllable, and facing is corrected
 * every frame while the animation plays. When the animation finishes the state returns to
 * Abaixado. The listed ground actions, including LevantarAbaixado, may interrupt it.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
	public class EstadoVirandoAbaixado : EstadoPersonagem
	{
		public EstadoVirandoAbaixado(Personagem personagem)
            : base("VirandoAbaixado", "AbaixaVira", personagem)
			{}

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"Especial2EmPe", "Especial1EmPe",
				"TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
				"PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto",
				"DefenderAbaixado", "DefenderEmPe",
				"AndarFrente", "AndarTras", "LevantarAbaixado"
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			personagem.EstaNoChao = true;
		}

		public override void Update(int frameAtual)
		{
			// Facing is not corrected on the final frame, because the state switches to Abaixado
			// there instead.
			if (AnimacaoChegouAoFim())
				personagem.ControladorEstados.TrocarEstado("Abaixado", 1);
			else CorrigirLado(true);
		}
	}
}
