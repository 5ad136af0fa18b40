/*
 * Landing state. On entry the character is marked grounded and controllable, all motion stops, the
 * vertical position snaps to the floor height, and facing is corrected. Facing keeps being
 * corrected while the animation plays; when it ends the state hands over to Gingando. The listed
 * ground actions can cut the landing short.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
	public class EstadoPousando : Jogabilidade.EstadoPersonagem
	{
        public EstadoPousando(Personagem personagem)
            : base("Pousando", "PulaPousa", personagem) { }

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"Especial2EmPe", "Especial1EmPe",
				"TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe",
				"PrepararDashTras", "PrepararDashFrente", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto",
				"DefenderAbaixado", "DefenderEmPe", "Abaixar", "AndarFrente", "AndarTras"
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaNoChao = true;
			personagem.EstaControlavel = true;
			personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
			// Air states switch here once Y reaches or passes the floor height, so snapping
			// removes any overshoot from the last fall step.
			personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
			CorrigirLado(false);
		}

		public override void Update(int frameAtual)
		{
			CorrigirLado(true);
			if (AnimacaoChegouAoFim())
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
		}
	}
}
