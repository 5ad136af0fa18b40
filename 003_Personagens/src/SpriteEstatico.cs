/*
 * Draws one fixed sprite-sheet cell. The cell is looked up once in the constructor through the
 * service locator. The caller sets position, origin, scale, mirroring, facing and tint, and Draw
 * passes all of them to Renderizador2D with no rotation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;

namespace Zalvovo.TrafMinimal
{
    public class SpriteEstatico
    {
        public string NomeDepositoSpriteSheets { get; private set; }
        public string NomeSpriteSheet { get; private set; }
        public string NomeCelula { get; private set; }
        public Celula Celula { get; private set; }

        /// <summary>
        /// Midpoints are measured on pixel indices. A 64-pixel-wide cell gives (64 - 1) / 2 = 31.5.
        /// </summary>
        public float MeioHozintal { get; private set; }
        public float MeioVertical { get; private set; }

        public Vector2 Posicao { get; set; }

        public SpriteEffects Espelhamento { get; set; }

        /// <summary>
        /// This can be set directly or through PosicaoOrigem. The last value written is the one
        /// used.
        /// </summary>
        public Vector2 Origem { get; set; }

        private readonly Renderizador2D renderizador2D;

        private Color cor = Color.White;
        public Color Cor
        {
            get { return cor; }
            set
            {
                cor = value;
            }
        }

        public byte Alpha
        {
            get { return cor.A; }
            set
            {
                // Rebuilds the tint and keeps its red, green and blue channels, changing only
                // alpha.
                this.Cor = new Color(Cor.R, Cor.G, Cor.B, value);
            }
        }

        public void AddAlpha(int valor)
        {
            // The sum is taken as an int before clamping, so it cannot wrap. For example, 250 + 10
            // = 260 is stored as 255, and 5 - 10 = -5 is stored as 0.
            int novo = this.Alpha + valor;
            this.Alpha = (byte)System.Math.Max(0, System.Math.Min(255, novo));
        }

        private bool viradoParaDireita = true;
        public bool ViradoParaDireita
        {
            get { return viradoParaDireita; }
            set
            {
                viradoParaDireita = value;
            }
        }

        private float escala = 1f;
        public float Escala
        {
            get { return escala; }
            set
            {
                escala = value;
            }
        }

        /// <summary>
        /// Write-only. It turns a named anchor into a fixed Origem at the moment of assignment.
        /// Later changes to the cell do not move the origin.
        /// </summary>
        public PosicaoOrigem PosicaoOrigem
        {
            set
            {
                switch(value)
                {
                    case PosicaoOrigem.TopoEsquerda:
                        this.Origem = Vector2.Zero;
                        break;
                    case PosicaoOrigem.TopoCentro:
                        this.Origem = new Vector2(this.MeioHozintal, 0);
                        break;
                    case PosicaoOrigem.TopoDireita:
                        // Right and bottom anchors use Width - 1 and Height - 1, so they land on
                        // the last pixel. A 64-pixel-wide cell gives x = 63.
                        this.Origem = new Vector2(this.Celula.Superficie.Width - 1, 0);
                        break;
                    case PosicaoOrigem.CentroEsquerda:
                        this.Origem = new Vector2(0, this.MeioVertical);
                        break;
                    case PosicaoOrigem.Centro:
                        this.Origem = new Vector2(this.MeioHozintal, this.MeioVertical);
                        break;
                    case PosicaoOrigem.CentroDireita:
                        this.Origem = new Vector2(this.Celula.Superficie.Width - 1, this.MeioVertical);
                        break;
                    case PosicaoOrigem.BaixoEsquerda:
                        this.Origem = new Vector2(0, this.Celula.Superficie.Height - 1);
                        break;
                    case PosicaoOrigem.BaixoCentro:
                        this.Origem = new Vector2(this.MeioHozintal, this.Celula.Superficie.Height - 1);
                        break;
                    case PosicaoOrigem.BaixoDireita:
                        this.Origem = new Vector2(this.Celula.Superficie.Width - 1, this.Celula.Superficie.Height - 1);
                        break;
                }
            }
        }

        public SpriteEstatico(string nomeDepositoSpriteSheets, string nomeSpriteSheet, string nomeCelula)
        {
            this.NomeDepositoSpriteSheets = nomeDepositoSpriteSheets;
            this.NomeSpriteSheet = nomeSpriteSheet;
            this.NomeCelula = nomeCelula;

            // The renderer is fetched once here and reused by every Draw call.
            this.renderizador2D = Servicos.Get<Renderizador2D>();

            ContainerDepositos containerDepositos = Servicos.Get<ContainerDepositos>();
            DepositoSpriteSheets depositoSpriteSheets = containerDepositos.SpriteSheets(this.NomeDepositoSpriteSheets);
            // The cell must exist in the named sheet of the named depot. The midpoints below are
            // derived from its surface.
            this.Celula = depositoSpriteSheets.ObterSpriteSheet(this.NomeSpriteSheet).ObterCelula(this.NomeCelula);
            this.MeioHozintal = (Celula.Superficie.Width - 1) / 2f;
            this.MeioVertical = (Celula.Superficie.Height - 1) / 2f;
        }

        public void Draw()
        {
            // Rotation is fixed at 0 with TipoRotacao.Nula. ViradoParaDireita is passed separately
            // from Espelhamento.
            renderizador2D.DesenharSprite(this.Celula.SpriteSheet.Textura, this.Celula.Superficie, this.Origem, this.Escala, 0, this.Espelhamento, TipoRotacao.Nula, this.Posicao, this.ViradoParaDireita, this.Cor);
        }
    }
}
