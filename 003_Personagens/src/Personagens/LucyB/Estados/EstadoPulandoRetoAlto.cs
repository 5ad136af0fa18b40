/*
 * This is LucyB's high straight jump. Entry keeps the character controllable, marks it airborne,
 * applies only vertical impulse with the state's gravity, adds a Pulo spark and plays "Pulo
 * Forte". Each frame advances physics until Posicao.Y reaches the floor, then it switches to
 * Pousando with a landing spark and sound. Listed aerial actions may interrupt it.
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
	public class EstadoPulandoRetoAlto : EstadoPersonagem
	{
		public EstadoPulandoRetoAlto(Personagem personagem)
			: base("PulandoRetoAlto", "Pular01Alto", personagem) { }

		/* Constantes */

		private float Gravidade
		{
			get { return Constantes.LucyB.Float("PulandoRetoAlto.Gravidade"); }
		}

		private float ImpultoVertical
		{
			get { return Constantes.LucyB.Float("PulandoRetoAlto.ImpultoVertical"); }
		}

		/* Outros */

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado>{ new FalaEstado("014", 1) };
		}

		/* Métodos Herdados */

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"Especial1NoAr", "TrafBaixoNoAr",
				"TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr",
				"PuloParedeDaDireita", "PuloParedeDaEsquerda",
				"DefenderNoAr"
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			personagem.EstaNoChao = false;
			// Horizontal impulse is passed as 0, so only ImpultoVertical and Gravidade come from
			// this state's constants.
			personagem.AplicarFisica(0f, ImpultoVertical, 0f, 0f, 0f, Gravidade);

			telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);

			Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
		}

		public override void Update(int frameAtual)
		{
			personagem.AtualizarFisica();

			// note que o pulo está sempre ocorrendo sobre o chão
			if (personagem.Posicao.Y >= cenario.AlturaChao)
			{
				// Landing counts once Y reaches or passes AlturaChao after this frame's physics
				// step. The spark and sound follow the switch within this same Update.
				personagem.ControladorEstados.TrocarEstado("Pousando");

				telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
		}
	}
}
