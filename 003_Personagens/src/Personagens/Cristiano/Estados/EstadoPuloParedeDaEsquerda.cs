/*
 * Jump off the left wall: the character waits, uncontrollable and facing right, until
 * FrameImpulso, then switches to the strong-jump animation, regains control and gets horizontal
 * and vertical impulse plus gravity, with a wall spark and sound. After that it falls under
 * physics until it reaches floor height, where it moves to Pousando with a landing spark and
 * sound.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoPuloParedeDaEsquerda
        : EstadoPersonagem {

		private float Gravidade
		{
			get { return Constantes.Cristiano.Float("PuloParedeDaEsquerda.Gravidade"); }
		}

		private float ImpulsoHorizontal
		{
			get { return Constantes.Cristiano.Float("PuloParedeDaEsquerda.ImpulsoHorizontal"); }
		}

		private float ImpulsoVertical
		{
			get { return Constantes.Cristiano.Float("PuloParedeDaEsquerda.ImpulsoVertical"); }
		}

		private int FrameImpulso
		{
			get { return Constantes.Cristiano.Int("PuloParedeDaEsquerda.FrameImpulso"); }
		}

		public EstadoPuloParedeDaEsquerda(Personagem personagem)
			: base ("PuloParedeDaEsquerda", "PulaCanto", personagem) {
		   
		}

		#region Privados
		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado>
			{
				new FalaEstado("UH6", 2)
			};
		}

		/// <summary>
		/// Air actions that may interrupt the wall jump, including starting flight.
		/// </summary>
		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"Especial1NoAr",
				"TrafBaixoNoAr",
				"TrafFrenteNoAr",
				"TrafTrasNoAr",
				"IniciarVoo", 
                "TrafNoAr"
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			// Facing is forced to the right on entry, whatever it was before.
			personagem.ViradoParaDireita = true;
			personagem.EstaNoChao = false;
		}
		#endregion

		#region Interface

		public override void Update(int frameAtual)
		{
			// Before FrameImpulso nothing happens at all, not even a physics step.
			if (frameAtual < FrameImpulso)
			{
				return;
			}
			if (frameAtual == FrameImpulso)
			{
				personagem.Sprite.ControladorAnimacoes.TrocarAnimacao("PulaForte");
				personagem.EstaControlavel = true;
				personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical,
				                         0f, 0f, 0f, Gravidade);
			    telaLuta.InserirSpark(new PuloParede(personagem.Posicao, true), PosicaoNaCamada.Frente);

				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
			}
			personagem.AtualizarFisica();
			// The character counts as airborne while Y is below AlturaChao; landing is detected on
			// the first frame Y reaches or passes it.
			if (personagem.Posicao.Y < cenario.AlturaChao)
			{
				return;
			}

		    personagem.ControladorEstados.TrocarEstado("Pousando");
			telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
			Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
		}

	    #endregion
    }
}
