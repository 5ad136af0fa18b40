/*
 * Defines CristianoB's third hit-reaction state. On entry it removes control and, if the character
 * is still alive, spawns a spark. On frame 2 it decides whether the character is airborne. Each
 * frame it steps the physics, and from frame 2 on, touching the ground moves it to DanoCaindo.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
	
	public class EstadoDano03 : EstadoPersonagem
	{
        public EstadoDano03(Personagem personagem)
            : base("Dano03", "Dano03", personagem)
		{

		}

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;

            // No spark is inserted when the hit left Vida at zero or below.
            if (personagem.Vida > 0)
            {
                telaLuta.InserirSpark(new X(personagem), PosicaoNaCamada.Frente);
            }
        }

		public override void Update(int frameAtual)
		{
            if (frameAtual == 2)
            {
                ReproduzirFala();

                // A Y position above the floor line, that is smaller than AlturaChao, marks the
                // character as airborne.
                if (personagem.Posicao.Y < cenario.AlturaChao)
                {
                    personagem.EstaNoChao = false;
                }

                // A grounded character with downward speed and acceleration has its vertical
                // motion zeroed, so it does not sink below the floor.
                if (personagem.EstaNoChao
                && personagem.Velocidade.Y > 0
                && personagem.Aceleracao.Y > 0)
                {
                    personagem.Velocidade = new Vector2(personagem.Velocidade.X, 0);
                    personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, 0);
                }
            }

			personagem.AtualizarFisica();

            // The frameAtual check keeps frames 0 and 1 from leaving the state before the frame-2
            // setup has run.
            if (personagem.Posicao.Y >= cenario.AlturaChao
            && frameAtual >= 2)
            {
                personagem.ControladorEstados.TrocarEstado("DanoCaindo", 1);
            }
		}

        private void ReproduzirFala()
        {

        }
	}
}
