using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;

namespace Zalvovo.Engine
{
    public static class UtilRetangulo
    {
        /// <summary>
        /// Posiciona na tela um retângulo dado pela posição (X, Y) onde fica a sua origem e pelo seu tamanho,
        /// espelhado e rotacionado como o sprite, e espelhado sobre a origem quando virado para a esquerda.
        /// </summary>
        public static Rectangle TransformarRetangulo(this Rectangle retangulo, Vector2 origem, SpriteEffects espelhamento,
                                                     TipoRotacao tipoRotacao, bool viradoParaDireita)
        {
            // X and Y are where the origin lies, so esquerda and topo are offsets from it. Width
            // 10 with origin X 3 spans -3..7, or -7..3 when flipped.
            float esquerda = espelhamento.PossuiFlag(SpriteEffects.FlipHorizontally) ? origem.X - retangulo.Width : -origem.X;
            float topo = espelhamento.PossuiFlag(SpriteEffects.FlipVertically) ? origem.Y - retangulo.Height : -origem.Y;
            float largura = retangulo.Width;
            float altura = retangulo.Height;

            if (tipoRotacao == TipoRotacao.Horaria90)
            {
                // A clockwise quarter turn with Y down maps (x, y) to (-y, x), so the new left is
                // -(topo + altura) and the sizes swap.
                float esquerdaRotacionada = -(topo + altura);
                topo = esquerda;
                esquerda = esquerdaRotacionada;
                largura = retangulo.Height;
                altura = retangulo.Width;
            }
            else if (tipoRotacao == TipoRotacao.AntiHoraria90)
            {
                float topoRotacionado = -(esquerda + largura);
                esquerda = topo;
                topo = topoRotacionado;
                largura = retangulo.Height;
                altura = retangulo.Width;
            }

            if (!viradoParaDireita)
            {
                // Facing left mirrors the span about the origin: [l, l + w] becomes [-(l + w),
                // -l].
                esquerda = -(esquerda + largura);
            }

            // The casts truncate toward zero.
            return new Rectangle((int)(retangulo.X + esquerda), (int)(retangulo.Y + topo), (int)largura, (int)altura);
        }

        /// <summary>
        /// Espelhamento com que o sprite é desenhado: o do quadro, invertido na horizontal da tela quando virado
        /// para a esquerda (com rotação de 90 graus, a horizontal da tela é a vertical da célula).
        /// </summary>
        public static SpriteEffects ObterEspelhamentoFinal(this SpriteEffects tipoEspelhamento, TipoRotacao tipoRotacao,
                                                           bool viradoParaDireita)
        {
            if (viradoParaDireita)
            {
                return tipoEspelhamento;
            }

            // With a quarter turn the cell's vertical lies along the screen horizontal, so the
            // vertical flip is the one toggled. XOR unflips an already flipped frame.
            var inversao = tipoRotacao == TipoRotacao.Nula ? SpriteEffects.FlipHorizontally : SpriteEffects.FlipVertically;
            return tipoEspelhamento ^ inversao;
        }
    }
}
