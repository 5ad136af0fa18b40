/*
 * Service that draws sprites, rectangles, lines and crosses through the shared SpriteBatch, using
 * a 1x1 white texture for the shapes. Initialize must run before any drawing, since it fetches the
 * SpriteBatch and GraphicsDevice from Servicos and creates that texture, and UnloadContent
 * disposes it. Every call only queues into the SpriteBatch, so the caller must have opened it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;

namespace Zalvovo.Engine
{
    /// <summary>
    /// Desenha sprites, retângulos e linhas no SpriteBatch do serviço, já aberto por quem chama.
    /// </summary>
    public class Renderizador2D : IServico
    {
        private SpriteBatch spriteBatch;
        private Texture2D pixel;

        public void Initialize()
        {
            spriteBatch = Servicos.Get<SpriteBatch>();
            pixel = new Texture2D(Servicos.Get<GraphicsDevice>(), 1, 1);
            // White, so the draw color comes through unchanged as the tint.
            pixel.SetData(new[] { Color.White });
        }

        public void UnloadContent()
        {
            pixel.Dispose();
        }

        public void DesenharSprite(Celula celula, Vector2 origem, float escala, SpriteEffects tipoEspelhamento,
                                   TipoRotacao tipoRotacao, Vector2 posicao, bool viradoParaDireita, Color cor)
        {
            DesenharSprite(celula.SpriteSheet.Textura, celula.Superficie, origem, escala, 0f, tipoEspelhamento, tipoRotacao,
                           posicao, viradoParaDireita, cor);
        }

        /// <summary>
        /// Desenha a superfície com a origem em posicao; virado para a esquerda, o sprite é espelhado sobre a origem.
        /// </summary>
        public void DesenharSprite(Texture2D textura, Rectangle superficie, Vector2 origem, float escala = 1f,
                                   float rotacao = 0f, SpriteEffects tipoEspelhamento = SpriteEffects.None,
                                   TipoRotacao tipoRotacao = TipoRotacao.Nula, Vector2 posicao = default(Vector2),
                                   bool viradoParaDireita = true, Color? cor = null)
        {
            // Facing left flips the horizontal mirror, or the vertical one when the cell is turned
            // 90 degrees.
            SpriteEffects espelhamento = UtilRetangulo.ObterEspelhamentoFinal(tipoEspelhamento, tipoRotacao, viradoParaDireita);

            if ((espelhamento & SpriteEffects.FlipHorizontally) != 0)
            {
                // Mirrors the origin inside the surface; width 40 and origin X 10 give 30.
                origem.X = superficie.Width - origem.X;
            }

            if ((espelhamento & SpriteEffects.FlipVertically) != 0)
            {
                origem.Y = superficie.Height - origem.Y;
            }

            // Facing left reverses the free rotation so it mirrors together with the image.
            float rotacaoFinal = viradoParaDireita ? rotacao : -rotacao;
            if (tipoRotacao == TipoRotacao.Horaria90)
            {
                // SpriteBatch rotation is in radians, with positive values turning clockwise on a
                // Y-down screen.
                rotacaoFinal += MathHelper.PiOver2;
            }
            else if (tipoRotacao == TipoRotacao.AntiHoraria90)
            {
                rotacaoFinal -= MathHelper.PiOver2;
            }

            spriteBatch.Draw(textura, posicao, superficie, cor ?? Color.White, rotacaoFinal, origem, escala, espelhamento, 0f);
        }

        public void DesenharRetangulo(Rectangle retangulo, Color cor, bool preenchido = false)
        {
            if (preenchido)
            {
                spriteBatch.Draw(pixel, retangulo, cor);
                return;
            }

            // The outline is four 1-pixel strips inside the rectangle; 10 by 4 at 0,0 uses rows 0
            // and 3 and columns 0 and 9.
            spriteBatch.Draw(pixel, new Rectangle(retangulo.X, retangulo.Y, retangulo.Width, 1), cor);
            spriteBatch.Draw(pixel, new Rectangle(retangulo.X, retangulo.Bottom - 1, retangulo.Width, 1), cor);
            spriteBatch.Draw(pixel, new Rectangle(retangulo.X, retangulo.Y, 1, retangulo.Height), cor);
            spriteBatch.Draw(pixel, new Rectangle(retangulo.Right - 1, retangulo.Y, 1, retangulo.Height), cor);
        }

        public void DesenharLinha(Vector2 inicio, Vector2 fim, Color cor)
        {
            Vector2 direcao = fim - inicio;
            float angulo = (float)Math.Atan2(direcao.Y, direcao.X);
            // Stretching by length plus one covers both endpoints: from 0,0 to 3,0 the line is 4
            // pixels long and 1 thick, turned around its start.
            spriteBatch.Draw(pixel, inicio, null, cor, angulo, Vector2.Zero, new Vector2(direcao.Length() + 1, 1), SpriteEffects.None, 0f);
        }

        public void DesenharCruz(Vector2 posicao, Color cor, int tamanho = 5)
        {
            var centro = new Point((int)posicao.X, (int)posicao.Y);
            // Each arm spans tamanho pixels on both sides plus the center, 11 pixels for the
            // default 5; the position is truncated to whole pixels.
            DesenharRetangulo(new Rectangle(centro.X - tamanho, centro.Y, tamanho * 2 + 1, 1), cor, true);
            DesenharRetangulo(new Rectangle(centro.X, centro.Y - tamanho, 1, tamanho * 2 + 1), cor, true);
        }
    }
}
