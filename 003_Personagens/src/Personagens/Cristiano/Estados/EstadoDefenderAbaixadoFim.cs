/*
 * Recovery after a crouching guard. On entry control returns, and each frame physics advance and
 * facing is corrected. When the animation ends, the state switches to Abaixado. Until then,
 * attacks, grabs, jumps, dashes, guards and forward walking may be chosen from the follow-up list.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
	public class EstadoDefenderAbaixadoFim : EstadoPersonagem
	{
		public EstadoDefenderAbaixadoFim (Personagem personagem)
			: base ("DefenderAbaixadoFim", "DefesaBaixo02", personagem)
		{
		}

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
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
				"DefenderEmPeCiclo",
				"DefenderAbaixadoCiclo",
				"AndarFrente"
			};
		}

		protected override void OnInicializar()
		{
			this.personagem.EstaControlavel = true;
		}

		public override void Update (int frameAtual)
		{
			this.personagem.AtualizarFisica();

			// Facing is corrected after physics so the side check uses this frame's updated
			// position.
			this.CorrigirLado (false);

			// Passes 1 as TrocarEstado's second argument, as each state switch in these states
			// does.
			if (this.AnimacaoChegouAoFim())
				this.personagem.ControladorEstados.TrocarEstado ("Abaixado", 1);
		}
	}
}
