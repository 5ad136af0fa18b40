/*
 * Stop-walking state. It gives control back and applies all-zero physics, then returns to Gingando
 * once the AndaPara animation finishes. Update never calls AtualizarFisica here, unlike the run
 * and guard-recovery states.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
	public class EstadoParandoAndar : EstadoPersonagem
	{
		public EstadoParandoAndar (Personagem personagem)
			: base ("ParandoAndar", "AndaPara", personagem)
		{
		}

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			// This is the longest follow-up list in this group. Walking both ways, crouching and
			// both guards are allowed, so the stop can be left for almost any grounded action.
			return new List<string>()
			{
				"Especial2EmPe",
				"Especial1EmPe",
				"TrafBaixoTrasEmPe",
				"TrafBaixoEmPe",
				"TrafCimaEmPe",
				"Agarrar",
				"TrafFrenteEmPe",
				"TrafTrasEmPe",
				"TrafEmPe",
				"PrepararDashTras",
				"PrepararDashFrente",
				"PrepararPuloTras",
				"PrepararPuloFrente",
				"PrepararPuloReto",
				"DefenderAbaixado",
				"DefenderEmPe",
				"Abaixar",
				"AndarFrente",
				"AndarTras"
			};
		}

		protected override void OnInicializar()
		{
			this.personagem.EstaControlavel = true;
			this.personagem.AplicarFisica (0, 0, 0, 0, 0, 0, true);
		}

		public override void Update (int frameAtual)
		{
			if (this.AnimacaoChegouAoFim())
				this.personagem.ControladorEstados.TrocarEstado ("Gingando", 1);
		}
	}
}
