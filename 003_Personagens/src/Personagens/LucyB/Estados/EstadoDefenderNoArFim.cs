/*
 * This state ends an aerial defense and has no entry logic of its own. Each frame it advances
 * physics, and on reaching floor height it switches to Pousando with a landing spark and sound.
 * The listed aerial attacks, wall jumps and DefenderNoArCiclo may interrupt it.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Telas;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
	public class EstadoDefenderNoArFim : EstadoPersonagem
	{
		public EstadoDefenderNoArFim(Personagem personagem)
			: base("DefenderNoArFim", "DefesaAr02", personagem) { }

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"Especial1NoAr", "TrafBaixoNoAr",
				"TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr",
				"PuloParedeDaDireita", "PuloParedeDaEsquerda",
				"DefenderNoArCiclo"
			};
		}

		public override void Update(int frameAtual)
		{
			personagem.AtualizarFisica();

			// note que o pulo está sempre ocorrendo sobre o chão
			if (personagem.Posicao.Y >= cenario.AlturaChao)
			{
				// TrocarEstado runs first, and the spark and sound are still queued afterwards in
				// this same Update.
				personagem.ControladorEstados.TrocarEstado("Pousando");

				telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
		}
	}
}
