/*
 * Draws a grid of small filled squares for one fighter's anti-loop sequences: one row per sequence
 * and one square per loop in that sequence. The instance built with esquerda true reads
 * PersonagemDois and the other reads PersonagemUm. TelaLuta comes from Servicos in the
 * constructor, so GerenciadorTelas must already have registered it.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class RenderizadorLoopsCombos
    {
        private const int posicaoVertical = 130;
        private const int distanciaHorizontalCantoTela = 50;
        private const int distanciaHorizontalEntreRetangulos = 3;
        private const int distanciaVerticalEntreRetangulos = 3;
        private readonly TelaLuta telaLuta;
        private readonly Renderizador2D renderizador2D;
        private readonly bool esquerda;
        private readonly Color corSequenciaUm = new Color(255, 0, 0, 255);
        private readonly Color corSequenciaDois = new Color(0, 255, 0, 255);
        private readonly Color corSequenciaTres = new Color(0, 0, 255, 255);
        /// <summary>
        /// Squares are 10 by 10 with 3 units between them, so each step across or down is 13.
        /// </summary>
        private Vector2 tamanhoRetangulo = new Vector2(10, 10);

        public RenderizadorLoopsCombos(bool esquerda)
        {
            this.esquerda = esquerda;
            this.telaLuta = Servicos.Get<TelaLuta>();
            this.renderizador2D = Servicos.Get<Renderizador2D>();
        }

        public void Draw()
        {
            var personagem = esquerda ? telaLuta.PersonagemDois : telaLuta.PersonagemUm;

            // With no sequences nothing is drawn.
            if (personagem.IdentificadorCombos.ControleAntiLoop.SequenciasLoops.Count == 0)
            {
                return;
            }

            for (int i = 0; i < personagem.IdentificadorCombos.ControleAntiLoop.SequenciasLoops.Count; i++)
            {
                var sequenciaLoop = personagem.IdentificadorCombos.ControleAntiLoop.SequenciasLoops[i];

                for (int j = 0; j < sequenciaLoop.Loops.Count; j++)
                {
                    // Row i sits at Y 130 + 13i. Left rows start at X 50 and grow rightwards,
                    // right rows start at 590 − 10 = 580 and grow leftwards; for j = 2 that gives
                    // X 76 on the left and X 554 on the right.
                    var rectangle = esquerda ? new Rectangle(distanciaHorizontalCantoTela + ((int)tamanhoRetangulo.X * j) + (distanciaHorizontalEntreRetangulos * j),
                                                         posicaoVertical + ((int)tamanhoRetangulo.Y * i) + (distanciaVerticalEntreRetangulos * i),
                                                         (int)tamanhoRetangulo.X, (int)tamanhoRetangulo.Y)
                                        : new Rectangle(590 - (int)tamanhoRetangulo.X - ((int)tamanhoRetangulo.X * j) - (distanciaHorizontalEntreRetangulos * j),
                                                        posicaoVertical + ((int)tamanhoRetangulo.Y * i) + (distanciaVerticalEntreRetangulos * i),
                                                        (int)tamanhoRetangulo.X, (int)tamanhoRetangulo.Y);

                    Color cor;

                    // The first row is red, the second green and every later row blue.
                    switch (i)
                    {
                        case 0:
                            cor = corSequenciaUm;
                            break;
                        case 1:
                            cor = corSequenciaDois;
                            break;
                        default:
                            cor = corSequenciaTres;
                            break;
                    }

                    renderizador2D.DesenharRetangulo(rectangle, cor, true);
                }
            }
        }
    }
}
