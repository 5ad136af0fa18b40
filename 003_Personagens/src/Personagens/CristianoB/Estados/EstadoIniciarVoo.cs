/*
 * Flight-start state: on entry it sets a vertical impulse, gravity and horizontal friction from
 * constants and plays a jump sound. When the animation ends it clears the physics, resets two
 * flight counters and hands over to "Voando".
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.Engine.Video;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	public class EstadoIniciarVoo : EstadoPersonagem
	{
		private float Gravidade { get { return Constantes.CristianoB.Float("IniciarVoo.Gravidade"); } }

		private float ImpultoVertical { get { return Constantes.CristianoB.Float("IniciarVoo.ImpultoVertical"); } }

		private float AtritoHorizontal { get { return Constantes.CristianoB.Float("IniciarVoo.AtritoHorizontal"); } }

		public EstadoIniciarVoo(Personagem personagem) :
			base("IniciarVoo", "VooInicio", personagem) { }

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			// Only Y is replaced; the X speed carried in from the previous state is kept and
			// slowed by AtritoHorizontal.
			personagem.Velocidade = new Vector2(personagem.Velocidade.X, ImpultoVertical);
			personagem.Aceleracao = new Vector2(0f, Gravidade);
			personagem.Atrito = new Vector2(AtritoHorizontal, 0f);
			Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
		}

		public override void Update(int frameAtual)
		{
			personagem.AtualizarFisica();
			if (AnimacaoChegouAoFim())
			{
				// The casts require the character to be a PersonagemCristianoB, and the counters
				// are zeroed before the switch so they read 0 when Voando begins.
				personagem.AplicarFisica(0f, 0, 0f);
				((PersonagemCristianoB)personagem).FramesSeMantemVoando = 0;
				((PersonagemCristianoB)personagem).FramesSoltouTraf = 0;
				personagem.ControladorEstados.TrocarEstado("Voando", 1);
			}
		}

	}
}
