/*
 * Runs Lourenco's crouching-guard loop, which keeps a countdown of frames before the character can
 * act again. The countdown is carried over from the standing-guard loop on entry and restarts at
 * 15 on each block. Update decrements it and restores control at zero. It also advances physics
 * and keeps facing the opponent. The state leaves for DefenderAbaixadoFim once the opponent's
 * state stops being an attack.
 */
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
			ids.Add("TrafBaixoTrasEmPe");
			ids.Add("TrafBaixoEmPe");
			ids.Add("TrafCimaEmPe");
			ids.Add("Agarrar");
			ids.Add("ContraAtacar");
			ids.Add("TrafFrenteEmPe");
			ids.Add("TrafTrasEmPe");
			ids.Add("TrafEmPe");
			ids.Add("PrepararDashTras");
			ids.Add("PrepararDashFrente");
			ids.Add("PrepararPuloTras");
			ids.Add("PrepararPuloFrente");
			ids.Add("PrepararPuloReto");
			ids.Add("AndarFrente");
			ids.Add("DefenderEmPeCiclo");
			ids.Add("DefenderAbaixadoInterromper");

			return ids;
		}

		protected override void OnInicializar()
		{
			// If the controller's current state is the standing-guard loop, its remaining lockout
			// carries over, so 7 frames left there stays 7 here; otherwise the count starts at 0.
			if(personagem.ControladorEstados.EstadoAtual is EstadoDefenderEmPeCiclo)
				FramesParaFicarControlavel =
					((EstadoDefenderEmPeCiclo)personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel;
			else
				FramesParaFicarControlavel = 0;

			// The character is controllable only when no lockout carried over.
			personagem.EstaControlavel = FramesParaFicarControlavel == 0;
		}

		public int FramesParaFicarControlavel { get; set; }
		/// <summary>
		/// Each block taken while crouching restarts the lockout at 15 frames, discarding whatever
		/// remained.
		/// </summary>
		protected override void OnDefendendo()
		{
			personagem.EstaControlavel = false;
			FramesParaFicarControlavel = 15;
		}

		public override void Update(int frameAtual)
		{
			// Counts down once per Update and gives control back on the frame the count reaches
			// zero, so 15 Updates after the last block.
			if(FramesParaFicarControlavel > 0)
			{
				FramesParaFicarControlavel--;
				if(FramesParaFicarControlavel == 0)
					personagem.EstaControlavel = true;
			}
			personagem.AtualizarFisica();
			CorrigirLado(false);
			// Casts the opponent's current state to EstadoPersonagem; the guard ends on the first
			// frame that state is not an attack.
			if (!((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque)
				personagem.ControladorEstados.TrocarEstado("DefenderAbaixadoFim", 1);
		}
	}
}
