/*
 * Flight launch: entry removes control, gives an upward impulse with gravity and horizontal
 * friction while keeping the horizontal speed, plays a jump sound and takes 50 from Gana. On the
 * impulse frame it resets the flight counters, switches to Voando and realigns that state's
 * animation to the frame just before the current one.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
	
	public class EstadoImpulsoVoo
		: EstadoPersonagem 
    {
		#region Variaveis

		private float Gravidade
		{
			get { return Constantes.Cristiano.Float("ImpulsoVoo.Gravidade"); }
		}

		private float ImpultoVertical
		{
			get { return Constantes.Cristiano.Float("ImpulsoVoo.ImpultoVertical"); }
		}

		private float AtritoHorizontal
		{
			get { return Constantes.Cristiano.Float("ImpulsoVoo.AtritoHorizontal"); }
		}

		private int FrameImpulso
		{
			get { return Constantes.Cristiano.Int("ImpulsoVoo.FrameImpulso"); }
		}

		private int FrameDeslocarAnimacaoVoo
		{
			get { return Constantes.Cristiano.Int("ImpulsoVoo.FrameDeslocarAnimacaoVoo"); }
		}

		#endregion

        public EstadoImpulsoVoo(Personagem personagem)
			: base("ImpulsoVoo", null, personagem) {

			
		}

		#region Privados

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			// Only the vertical component is replaced, so the launch carries whatever horizontal
			// momentum the character had.
			personagem.Velocidade = new Vector2(personagem.Velocidade.X, ImpultoVertical);
			personagem.Aceleracao = new Vector2(0, Gravidade);
			personagem.Atrito = new Vector2(AtritoHorizontal, 0);
			Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
		    personagem.Gana -= 50;
		}
		#endregion

		#region Interface

		public override void Update(int frameAtual)
		{
			if (frameAtual == FrameImpulso)
			{
				personagem.AplicarFisica();
				((PersonagemCristiano) personagem).FramesSeMantemVoando = 0;
				((PersonagemCristiano) personagem).FramesSoltouTraf = 0;
				// Takes the animation frame before the current one, wrapping 0 to DuracaoFrames;
				// e.g. FrameAtual 5 gives 4, and FrameAtual 1 gives DuracaoFrames.
				var i = personagem.Sprite.ControladorAnimacoes.FrameAtual - 1;
				if (i == 0)
				{
					i = personagem.Sprite.ControladorAnimacoes.AnimacaoAtual.DuracaoFrames;
				}
				personagem.ControladorEstados.TrocarEstado("Voando");
				// These jumps come after TrocarEstado, so they act on the animation that is
				// current once Voando has been entered.
				personagem.Sprite.ControladorAnimacoes.DeslocarParaOFrame(FrameDeslocarAnimacaoVoo);
				personagem.Sprite.ControladorAnimacoes.DeslocarParaOFrame(i);
			}
			personagem.AtualizarFisica();
		} 
	    #endregion
    }
}
