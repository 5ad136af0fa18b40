/*
 * Airborne blocking loop. The character keeps falling under its current physics while blocking. It
 * leaves for DefenderNoArFim once the opponent's current state is no longer an attack. When it
 * reaches the floor height it switches to Pousando, with a landing effect and sound. A successful
 * block removes control for 15 frames, counted down in Update.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
	public class EstadoDefenderNoArCiclo : EstadoPersonagem
	{
		public EstadoDefenderNoArCiclo(Personagem personagem)
            : base("DefenderNoArCiclo", "DefesaAr01", personagem) {}

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr",
				"IniciarVoo", "TrafNoAr", "PuloParedeDaDireita", "PuloParedeDaEsquerda",
				"DefenderNoArInterromper"
			};
		}

		protected override void OnInicializar()
		{
			// Reset on each entry so a count left over from an earlier block does not carry into
			// this one.
			FramesParaFicarControlavel = 0;
		}

		public int FramesParaFicarControlavel { get; set; }

		protected override void OnDefendendo()
		{
			personagem.EstaControlavel = false;
			FramesParaFicarControlavel = 15;
		}

		public override void Update(int frameAtual)
		{
			// Example: a block sets 15, and after 15 updates the count hits 0 and control returns.
			// A count of 0 skips this and leaves control as it is.
			if (FramesParaFicarControlavel > 0)
			{
				--FramesParaFicarControlavel;
				if (FramesParaFicarControlavel == 0)
					personagem.EstaControlavel = true;
			}

			personagem.AtualizarFisica();
			if (!((EstadoPersonagem)adversario.ControladorEstados.EstadoAtual).DeAtaque)
				personagem.ControladorEstados.TrocarEstado("DefenderNoArFim", 1);

			if (personagem.Posicao.Y >= cenario.AlturaChao)
			{
				personagem.ControladorEstados.TrocarEstado("Pousando", 1);
				telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
		}
	}
}
