/*
 * This state runs CristianoB's aerial back Traf attack. Entry removes control, sets air friction
 * from the constants and adds 10 Gana. Each frame advances physics. Then, on configured frames, it
 * halts all motion, plays a swish and applies a fresh impulse with gravity. Once the character
 * moves downward, descent friction and gravity take over. The state ends by landing into Pousando,
 * or, when the animation finishes, by entering flight if Traf is held or PararVoo otherwise.
 * Finalizar clears friction and keeps vertical acceleration at or above GravidadeDescida.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Telas;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	public class EstadoTrafTrasNoAr : EstadoPersonagem
	{
		public EstadoTrafTrasNoAr(Personagem personagem)
			: base("TrafTrasNoAr", "ArTrafTras", personagem) { }

		/* Constantes */

		private float AtritoVertical
		{
			get { return Constantes.CristianoB.Float("TrafTrasNoAr.AtritoVertical"); }
		}

		private float AtritoHorizontal
		{
			get { return Constantes.CristianoB.Float("TrafTrasNoAr.AtritoHorizontal"); }
		}

		private float Gravidade
		{
			get { return Constantes.CristianoB.Float("TrafTrasNoAr.Gravidade"); }
		}

		private float ImpulsoVertical
		{
			get { return Constantes.CristianoB.Float("TrafTrasNoAr.ImpulsoVertical"); }
		}

		private float ImpulsoHorizontal
		{
			get { return Constantes.CristianoB.Float("TrafTrasNoAr.ImpulsoHorizontal"); }
		}

		private float GravidadeDescida
		{
			get { return Constantes.CristianoB.Float("TrafTrasNoAr.GravidadeDescida"); }
		}

		private float AtritoHorizontalDescida
		{
			get { return Constantes.CristianoB.Float("TrafTrasNoAr.AtritoHorizontalDescida"); }
		}

		private int PrimeiroFrameCancel
		{
			get { return Constantes.CristianoB.Int("TrafTrasNoAr.PrimeiroFrameCancel"); }
		}

		private int UltimoFrameCancel
		{
			get { return Constantes.CristianoB.Int("TrafTrasNoAr.UltimoFrameCancel"); }
		}

		private int FramePararNoAr
		{
			get { return Constantes.CristianoB.Int("TrafTrasNoAr.FramePararNoAr"); }
		}

		private int FrameImpulso
		{
			get { return Constantes.CristianoB.Int("TrafTrasNoAr.FrameImpulso"); }
		}

		private int FrameSom
		{
			get { return Constantes.CristianoB.Int("TrafTrasNoAr.FrameSom"); }
		}

		/* Propriedades Herdadas */

		public override bool DeAtaque
		{
			get { return true; }
		}

		/* Métodos Herdados */

		public override bool PodeCancelarNesteFrame(int frame)
		{
			// Both bounds are exclusive. With PrimeiroFrameCancel 5 and UltimoFrameCancel 9, only
			// frames 6, 7 and 8 allow a cancel.
			return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
		}

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"Especial1NoAr", "TrafBaixoNoAr",
				"TrafFrenteNoAr", "IniciarVoo", "TrafNoAr"
			};
		}

		public override void Finalizar()
		{
			// Friction set by this state is cleared. Vertical acceleration is raised to
			// GravidadeDescida only when it is lower. For example, 0.2 becomes 0.5 when
			// GravidadeDescida is 0.5, while 0.8 is kept.
			personagem.Atrito = Vector2.Zero;

			if (personagem.Aceleracao.Y < GravidadeDescida)
			{
				personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeDescida);
			}
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			personagem.Atrito = new Vector2(AtritoHorizontal, AtritoVertical);
			personagem.Gana += 10;
		}

		public override void Update(int frameAtual)
		{
			if (AnimacaoChegouAoFim())
			{
				// At the animation end, holding Traf resets both flight counters and enters
				// Voando. Physics is zeroed only if Voando or VirandoVoo was actually entered.
				if (TrafEstaSegurado())
				{
					(personagem as PersonagemCristianoB).FramesSeMantemVoando = 0;
					(personagem as PersonagemCristianoB).FramesSoltouTraf = 0;

					Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
					personagem.ControladorEstados.TrocarEstado("Voando");

					if (personagem.ControladorEstados.EstadoAtual.Id == "Voando" ||
						personagem.ControladorEstados.EstadoAtual.Id == "VirandoVoo")
					{
						personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f);
					}
				}

				else
				{
					personagem.ControladorEstados.TrocarEstado("PararVoo");
				}

				// Returning skips physics and the frame-specific steps below on the frame the
				// state changes.
				return;
			}

			personagem.AtualizarFisica();

			// These checks run in order after AtualizarFisica. If FramePararNoAr and FrameImpulso
			// share a frame, the stop is applied first and the impulse then replaces it.
			if (frameAtual == FramePararNoAr)
			{
				personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f);
			}

			if (frameAtual == FrameSom)
			{
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
			}

			if (frameAtual == FrameImpulso)
			{
				personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0f, 0f, 0f, Gravidade);
			}

			// This switches to descent friction and gravity once Y velocity is positive while
			// horizontal friction is zero. A nonzero AtritoHorizontalDescida then stops this
			// condition from matching again.
			if (personagem.Velocidade.Y > 0f && personagem.Atrito.X == 0f)
			{
				personagem.Atrito = new Vector2(AtritoHorizontalDescida, personagem.Atrito.Y);
				personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeDescida);
			}

			// note que o pulo está sempre ocorrendo sobre o chão
			if (personagem.Posicao.Y >= cenario.AlturaChao)
			{
				// The landing check follows the descent step, so a frame that lands still received
				// this frame's physics and frame-specific changes first.
				telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);

				personagem.ControladorEstados.TrocarEstado("Pousando");
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
		}
	}
}
