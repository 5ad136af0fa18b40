/*
 * Draws a string with a loaded font at a position, anchored by one of nine origin points. The
 * origin is recomputed from the measured string whenever Valor or PosicaoOrigem is assigned, so
 * Posicao marks the chosen corner, edge centre or centre of the text.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.Recursos;

namespace Zalvovo.TrafMinimal
{
    public class Texto
    {
        private readonly SpriteBatch spriteBatch;

        private PosicaoOrigem posicaoOrigem;

        private string valor;

        public string NomeFonte { get; private set; }

        public SpriteFont SpriteFont { get; private set; }

        /// <summary>
        /// Public setter, but any later change to Valor or PosicaoOrigem overwrites a value set
        /// here.
        /// </summary>
        public Vector2 Origem { get; set; }

        public Vector2 Posicao { get; set; }

        public Color Cor { get; set; }

        public PosicaoOrigem PosicaoOrigem
        {
            get { return posicaoOrigem; }
            set
            {
                posicaoOrigem = value;
                RecalcularOrigem();
            }
        }

        public string Valor
        {
            get { return valor; }
            set
            {
                valor = value;
                RecalcularOrigem();
            }
        }

        private void RecalcularOrigem()
        {
            Vector2 tamanho = SpriteFont.MeasureString(Valor);
            // Uses size minus one so the middle falls on a pixel index: text measuring 41 by 21
            // gives (20, 10), and BaixoDireita gives (40, 20).
            var meioDoMeio = new Vector2((tamanho.X - 1) / 2, (tamanho.Y - 1) / 2);
            switch (PosicaoOrigem)
            {
                case PosicaoOrigem.TopoEsquerda:
                    Origem = Vector2.Zero;
                    break;
                case PosicaoOrigem.TopoCentro:
                    Origem = new Vector2(meioDoMeio.X, 0);
                    break;
                case PosicaoOrigem.TopoDireita:
                    Origem = new Vector2(tamanho.X - 1, 0);
                    break;

                case PosicaoOrigem.CentroEsquerda:
                    Origem = new Vector2(0, meioDoMeio.Y);
                    break;
                case PosicaoOrigem.Centro:
                    Origem = new Vector2(meioDoMeio.X, meioDoMeio.Y);
                    break;
                case PosicaoOrigem.CentroDireita:
                    Origem = new Vector2(tamanho.X - 1, meioDoMeio.Y);
                    break;

                case PosicaoOrigem.BaixoEsquerda:
                    Origem = new Vector2(0, tamanho.Y - 1);
                    break;
                case PosicaoOrigem.BaixoCentro:
                    Origem = new Vector2(meioDoMeio.X, tamanho.Y - 1);
                    break;
                case PosicaoOrigem.BaixoDireita:
                    Origem = new Vector2(tamanho.X - 1, tamanho.Y - 1);
                    break;
                // An unlisted value leaves Origem as it was.
                default:
                    break;
            }
        }


        public Texto(string nomeFonte, PosicaoOrigem posicaoOrigem, Vector2 posicao, Color cor, string valor)
        {
            NomeFonte = nomeFonte;
            var gerenciadorRecursos = Servicos.Get<GerenciadorRecursos>();
            // The font must be loaded before RecalcularOrigem runs below, since measuring needs
            // it.
            SpriteFont = gerenciadorRecursos.Load<SpriteFont>(Path.Combine(Diretorio.DiretorioFontes, NomeFonte));
            // Fields are assigned directly, bypassing the setters, so the origin is computed once
            // at the end instead of on each assignment.
            this.valor = valor;
            this.posicaoOrigem = posicaoOrigem;
            Posicao = posicao;
            Cor = cor;
            this.spriteBatch = Servicos.Get<SpriteBatch>();
            RecalcularOrigem();
        }

        public void Draw()
        {
            // Draws with no rotation, scale 1 and no effects, so only Origem shifts the text from
            // Posicao.
            spriteBatch.DrawString(SpriteFont, valor, Posicao, Cor, 0.0f, Origem, 1.0f, SpriteEffects.None, 0.0f);
        }
    }
}
