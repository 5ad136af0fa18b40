/*
 * This state runs a high jump for CristianoB. Entry keeps the character controllable, marks it
 * airborne, applies impulse and gravity from the CristianoB constants, adds a Pulo spark and plays
 * "Pulo Forte". Each frame then advances physics until the character reaches floor height, then
 * switches to Pousando with a landing spark and sound. During the jump, the listed aerial attacks,
 * flight, wall jumps and air defense may interrupt it.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Telas;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	public class EstadoPulandoTrasAlto : EstadoPersonagem
	{
		public EstadoPulandoTrasAlto(Personagem personagem)
			: base("PulandoTrasAlto", "PulaForte", personagem) { }

		/* Constantes */

		private float Gravidade
		{
			get { return Constantes.CristianoB.Float("PulandoTrasAlto.Gravidade"); }
		}

		private float ImpulsoHorizontal
		{
			get { return Constantes.CristianoB.Float("PulandoTrasAlto.ImpulsoHorizontal"); }
		}

		private float ImpulsoVertical
		{
			get { return Constantes.CristianoB.Float("PulandoTrasAlto.ImpulsoVertical"); }
		}

		private float MultiplicadorDash
		{
			get { return Constantes.CristianoB.Float("PulandoTrasAlto.MultiplicadorDash"); }
		}

		/* Outros */

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado>
			{
				new FalaEstado("UH6", 2)
			};
		}

		/* Métodos Herdados */

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"Especial1NoAr", "TrafBaixoNoAr",
				"TrafFrenteNoAr", "TrafTrasNoAr", "IniciarVoo", "TrafNoAr",
				"PuloParedeDaDireita", "PuloParedeDaEsquerda", "DefenderNoAr"
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			personagem.EstaNoChao = false;

			// The impulse is copied to a local variable so it can be scaled before use without
			// rereading the constant.
			var impulsoHorizontal = ImpulsoHorizontal;

			// The dash multiplier applies when the current horizontal velocity points opposite the
			// facing direction. For example, facing right with Velocidade.X = -3, an impulse of 4
			// with multiplier 1.5 becomes 6. Zero velocity keeps the plain impulse.
			if ((personagem.ViradoParaDireita && personagem.Velocidade.X < 0f) ||
				(!personagem.ViradoParaDireita && personagem.Velocidade.X > 0f))
			{
				impulsoHorizontal *= MultiplicadorDash;
			}

			personagem.AplicarFisica(impulsoHorizontal, ImpulsoVertical, 0f, 0f, 0f, Gravidade);

			telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);

			Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
		}

		public override void Update(int frameAtual)
		{
			personagem.AtualizarFisica();

			// note que o pulo está sempre ocorrendo sobre o chão
			if (personagem.Posicao.Y >= cenario.AlturaChao)
			{
				// Landing counts once Posicao.Y reaches or passes AlturaChao after this frame's
				// physics step. The spark and sound are still queued after TrocarEstado within
				// this same Update.
				personagem.ControladorEstados.TrocarEstado("Pousando");

				telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
		}
	}
}
