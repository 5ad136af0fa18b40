/*
 * Runs the button-release branch of the second special. Each entry adds one to a release counter
 * kept on the PersonagemLourenco. A block reported through OnDefendendo is handled on the next
 * Update: a line is played, then the character either switches to Especial2EmPeSoltoPulo when the
 * counter equals QuantidadeDefesas or is relaunched with an impulse and gravity. Control returns
 * at FrameControlavel, and after that a held horizontal direction nudges the speed. Reaching the
 * floor snaps the character down and leads to PousandoTrafCimaEmPe.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{

	public class EstadoEspecial2EmPeSolto : EstadoPersonagem
	{
		public EstadoEspecial2EmPeSolto(Personagem personagem) : base("Especial2EmPeSolto", "Especial02Fin07", personagem)
		{
			Especial = true;
		}

		private float Gravidade { get { return Constantes.Lourenco.Float("Especial2EmPeSolto.Gravidade"); } }
		private float ImpulsoHorizontal { get { return Constantes.Lourenco.Float("Especial2EmPeSolto.ImpulsoHorizontal"); } }
		private float ImpulsoVertical { get { return Constantes.Lourenco.Float("Especial2EmPeSolto.ImpulsoVertical"); } }
		private int QuantidadeDefesas { get { return Constantes.Lourenco.Int("Especial2EmPeSolto.QuantidadeDefesas"); } }
		private int FrameSom { get { return Constantes.Lourenco.Int("Especial2EmPeSolto.FrameSom"); } }
		private int FrameControlavel { get { return Constantes.Lourenco.Int("Especial2EmPeSolto.FrameControlavel"); } }
		private float AcrescimoVelocidadeHorizontal { get { return Constantes.Lourenco.Float("Especial2EmPeSolto.AcrescimoVelocidadeHorizontal"); } }

		/// <summary>
		/// The array holds one line, so Random.Next(1) in ReproduzirFala always picks index 0.
		/// </summary>
		private readonly FalaEstado[] falas =
		{
			new FalaEstado("027", 4)
		};

		private bool defendeu;

		/// <summary>
		/// Especial2EmPeSolto is listed as a follow-up of itself, so each re-entry raises
		/// VezesQueFezBotaoSoltoNoEspecial again.
		/// </summary>
		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"Especial2EmPeBaixo",
				"Especial2EmPeCima",
				"Especial2EmPeFrente",
				"Especial2EmPeTras",
				"Especial2EmPeSolto",
				"Especial2EmPeParedeDaDireita",
				"Especial2EmPeParedeDaEsquerda",
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			((PersonagemLourenco) personagem).VezesQueFezBotaoSoltoNoEspecial++;
			defendeu = false;
		}

		public override void Update(int frameAtual)
		{
			if (defendeu)
			{
				defendeu = false;
				ReproduzirFala();
				// This is an equality test. With QuantidadeDefesas 3, only a block handled while
				// the counter is exactly 3 leads to the jump; any other count relaunches the
				// character.
				if (((PersonagemLourenco) personagem).VezesQueFezBotaoSoltoNoEspecial == QuantidadeDefesas)
				{
					personagem.ControladorEstados.TrocarEstado("Especial2EmPeSoltoPulo", 1);
					return;
				}
				personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade);
			}
			if (frameAtual == FrameSom)
			{
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
			}
			if (frameAtual == FrameControlavel)
			{
				personagem.EstaControlavel = true;
			}
			// Steering starts on the frame after control returns, because the test is strictly
			// greater.
			if (frameAtual > FrameControlavel)
			{
				AjustarVelocidadeHorizontal();
			}
			personagem.AtualizarFisica();
			// A Y below AlturaChao means the character is still airborne; at or past it, the
			// landing below runs.
			if (personagem.Posicao.Y < cenario.AlturaChao)
			{
				return;
			}
			personagem.EstaNoChao = true;
            // Physics is zeroed and Y is clamped to AlturaChao before the state change, so an
            // overshoot past the floor is not carried into PousandoTrafCimaEmPe.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0);
			personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
			personagem.ControladorEstados.TrocarEstado("PousandoTrafCimaEmPe", 1);
			telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
			Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
		}

		private void ReproduzirFala()
		{
			int id = Servicos.Get<Random>().Next(falas.Length);
			personagem.ControladorFalas.ReproduzirFala(falas[id]);
		}

		protected override void OnDefendendo()
		{
			defendeu = true;
		}

		private void AjustarVelocidadeHorizontal()
		{
			DirecaoSegurada direcao = GetDirecaoHorizontalSegurada();
			if (direcao == DirecaoSegurada.Nenhuma)
			{
				return;
			}
			// With AcrescimoVelocidadeHorizontal 0.5 and left held, a horizontal speed of 3
			// becomes 2.5. With no direction held, the speed is untouched.
			var acrescimo = direcao == DirecaoSegurada.Direita ? AcrescimoVelocidadeHorizontal : -AcrescimoVelocidadeHorizontal;
			personagem.Velocidade = new Vector2(personagem.Velocidade.X + acrescimo, personagem.Velocidade.Y);
		}
	}
}
