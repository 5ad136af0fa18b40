/*
 * Plays Lourenco's rise from a crouch. The character is controllable from the first frame, so any
 * of the listed ground actions can interrupt the rise. Its physics is zeroed on entry. Each frame
 * the character turns to face the opponent, and when the animation finishes the state returns to
 * Gingando.
 */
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
			ids.Add("TrafBaixoTrasEmPe");
			ids.Add("TrafBaixoEmPe");
			ids.Add("TrafCimaEmPe");
			ids.Add("Agarrar");
			ids.Add("TrafFrenteEmPe");
			ids.Add("TrafTrasEmPe");
			ids.Add("TrafEmPe");
			ids.Add("PrepararDashFrente");
			ids.Add("PrepararPuloTras");
			ids.Add("PrepararPuloFrente");
			ids.Add("PrepararPuloReto");
			ids.Add("DefenderAbaixado");
			ids.Add("DefenderEmPe");
			ids.Add("AndarFrente");
			ids.Add("AndarTras");
			ids.Add("InterromperLevantar");

			return ids;
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			// Zeroes physics on entry, and since Update never calls AtualizarFisica, the character
			// does not move while in this state.
			personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
		}
		public override void Update(int frameAtual)
		{
			// Facing is corrected every frame, so an opponent crossing over during the rise flips
			// the character before the next action.
			CorrigirLado(false);
			if(AnimacaoChegouAoFim())
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
		}
	}
}
