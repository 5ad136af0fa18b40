/*
 * Wall jump that always turns the character to face left. On entry it leaves the ground without
 * control. Update waits until FrameImpulso, then swaps to the PulaForteFrente animation, restores
 * control, applies the configured impulses and gravity, and adds a wall-jump effect and sound.
 * From that frame on, physics advances each update until the floor is reached, where it switches
 * to Pousando with a landing effect and sound. Only the five listed air actions may follow.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Personagens.Lourenco.Estados;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoPuloParedeDaDireita : Jogabilidade.EstadoPersonagem
	{
		public EstadoPuloParedeDaDireita(Personagem personagem) : base("PuloParedeDaDireita", "PulaCanto", personagem) { }

		private float Gravidade { get { return Constantes.Lourenco.Float("PuloParedeDaDireita.Gravidade"); } }
		private float ImpulsoHorizontal { get { return Constantes.Lourenco.Float("PuloParedeDaDireita.ImpulsoHorizontal"); } }
		private float ImpulsoVertical { get { return Constantes.Lourenco.Float("PuloParedeDaDireita.ImpulsoVertical"); } }
		private int FrameImpulso { get { return Constantes.Lourenco.Int("PuloParedeDaDireita.FrameImpulso"); } }

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado>
			{
				new FalaEstado("045", 2),
				new FalaEstado("046", 2)
			};
		}

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string> { "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr" };
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			// Facing is forced left whatever it was before; the wall-jump effect below is also
			// created with false.
			personagem.ViradoParaDireita = false;
			personagem.EstaNoChao = false;
		}

		public override void Update(int frameAtual)
		{
			// Before FrameImpulso physics does not advance, so the position stays where it was on
			// entry.
			if (frameAtual >= FrameImpulso)
			{
				if (frameAtual == FrameImpulso)
				{
					personagem.Sprite.ControladorAnimacoes.TrocarAnimacao("PulaForteFrente", false, 0);
					personagem.EstaControlavel = true;
					personagem.AplicarFisica(
						ImpulsoHorizontal, ImpulsoVertical, 0f, 0f, 0f, Gravidade, true);
					telaLuta.InserirSpark(new PuloParede(personagem.Posicao, false), PosicaoNaCamada.Frente);
					Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
				}
				personagem.AtualizarFisica();
				if (personagem.Posicao.Y >= cenario.AlturaChao)
				{
					personagem.ControladorEstados.TrocarEstado("Pousando", 1);
					telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
					Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
				}
			}
		}
	}
}
