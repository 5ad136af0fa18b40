/*
 * This state continues the forward standing Traf attack. On entry it lifts the character off the
 * ground with its own impulse and gravity and plays a swish. It then advances physics every frame
 * until the animation ends. At that point it enters flight if Traf is still held, or PararVoo if
 * not.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	public class EstadoTrafFrenteEmPeComplemento : EstadoPersonagem
	{
		public EstadoTrafFrenteEmPeComplemento(Personagem personagem)
			: base("TrafFrenteEmPeComplemento", "XTrafFrenteComplemento", personagem) { }

		/* Constantes */

		private float Gravidade
		{
			get { return Constantes.CristianoB.Float("TrafFrenteEmPeComplemento.Gravidade"); }
		}

		private float ImpulsoVertical
		{
			get { return Constantes.CristianoB.Float("TrafFrenteEmPeComplemento.ImpulsoVertical"); }
		}

		private float ImpulsoHorizontal
		{
			get { return Constantes.CristianoB.Float("TrafFrenteEmPeComplemento.ImpulsoHorizontal"); }
		}

		/* Propriedades Herdadas */

		public override bool DeAtaque
		{
			get { return true; }
		}

		/* Métodos Herdados */

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			personagem.EstaNoChao = false;
			personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0f, 0f, 0f, Gravidade);

			Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
		}

		public override void Update(int frameAtual)
		{
			if (AnimacaoChegouAoFim())
			{
				// Both flight counters on PersonagemCristianoB are reset before entering Voando,
				// so the new flight starts counting from zero.
				if (TrafEstaSegurado())
				{
					(personagem as PersonagemCristianoB).FramesSeMantemVoando = 0;
					(personagem as PersonagemCristianoB).FramesSoltouTraf = 0;

					Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
					personagem.ControladorEstados.TrocarEstado("Voando");

					// The state actually entered is read back after TrocarEstado. Physics is
					// zeroed only when that state is Voando or VirandoVoo, so any other outcome
					// keeps its motion.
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

				// Returning here skips AtualizarFisica on the frame the state changes, so the
				// final animation frame does not move the character.
				return;
			}

			personagem.AtualizarFisica();
		}
	}
}
