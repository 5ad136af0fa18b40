/*
 * End of walking backward. On entry the character is controllable and all motion stops. It returns
 * to Gingando when the animation ends, and any of the listed ground actions may interrupt it.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoParandoAndarTras : EstadoPersonagem
	{
		public EstadoParandoAndarTras(Personagem personagem) : base("ParandoAndarTras", "AndaTrasPara", personagem) { }

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string> {
				"Especial2EmPe", "Especial1EmPe",
				"TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
				"PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto",
				"DefenderAbaixado", "DefenderEmPe", "Abaixar", "AndarFrente", "AndarTras"
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			// Stopping on entry lets the stop animation play in place, without leftover walking
			// velocity.
			personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
		}

		public override void Update(int frameAtual)
		{
			if (AnimacaoChegouAoFim())
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
		}
	}
}
