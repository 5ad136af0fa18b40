/*
 * Short launch into flight. On entry it locks control, replaces vertical speed, sets gravity and
 * horizontal friction from constants, plays a jump sound and takes 50 from Gana. On FrameImpulso
 * it applies all-zero physics, clears the flight counters of PersonagemCristianoB, and switches to
 * Voando. It then repositions the new animation using the frame it had reached here.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoImpulsoVoo : EstadoPersonagem
    {
        public EstadoImpulsoVoo(Personagem personagem) : base("ImpulsoVoo", null, personagem)
        {
        }

        private float Gravidade
        {
            get { return Constantes.CristianoB.Float("ImpulsoVoo.Gravidade"); }
        }

        private float ImpultoVertical
        {
            get { return Constantes.CristianoB.Float("ImpulsoVoo.ImpultoVertical"); }
        }

        private float AtritoHorizontal
        {
            get { return Constantes.CristianoB.Float("ImpulsoVoo.AtritoHorizontal"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.CristianoB.Int("ImpulsoVoo.FrameImpulso"); }
        }

        private int FrameDeslocarAnimacaoVoo
        {
            get { return Constantes.CristianoB.Int("ImpulsoVoo.FrameDeslocarAnimacaoVoo"); }
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Only the Y speed is replaced; the X speed the character already had is kept.
            personagem.Velocidade = new Vector2(personagem.Velocidade.X, ImpultoVertical);
            personagem.Aceleracao = new Vector2(0, Gravidade);
            personagem.Atrito = new Vector2(AtritoHorizontal, 0);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
            personagem.Gana -= 50;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameImpulso)
            {
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);

                (personagem as PersonagemCristianoB).FramesSeMantemVoando = 0;
                (personagem as PersonagemCristianoB).FramesSoltouTraf = 0;

                // Read before the switch, so it reflects this state's animation: frame 5 gives 4,
                // while frame 1 gives 0, which wraps to DuracaoFrames of the current animation.
                var frameAnimacao = personagem.Sprite.ControladorAnimacoes.FrameAtual - 1;
                if (frameAnimacao == 0)
                {
                    frameAnimacao = personagem.Sprite.ControladorAnimacoes.AnimacaoAtual.DuracaoFrames;
                }

                personagem.ControladorEstados.TrocarEstado("Voando");
                // Both calls run after the switch to Voando, FrameDeslocarAnimacaoVoo first and
                // the saved frame second; reordering them changes where the flight animation ends
                // up.
                personagem.Sprite.ControladorAnimacoes.DeslocarParaOFrame(FrameDeslocarAnimacaoVoo);
                personagem.Sprite.ControladorAnimacoes.DeslocarParaOFrame(frameAnimacao);
            }

            // Runs on the impulse frame too, after the switch, so physics still advances in the
            // frame the character enters Voando.
            personagem.AtualizarFisica();
        }
    }
}
