/*
 * Holds the drawing data for one sprite-sheet cell: the cell resolved from three string ids, plus
 * scale, tint, alpha, mirroring, rotation and origin. TrocarCelula fetches the cell through the
 * ContainerDepositos service and precomputes its centre coordinates. The origin is either set by
 * hand through Origem or derived from a PosicaoOrigem anchor. That anchor is re-applied whenever
 * the anchor or the cell changes, and OrigemFinal falls back to the cell's default when no origin
 * exists.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.Ecs;
using System;

namespace Zalvovo.TrafMinimal.New
{
    public class Sprite : Component
    {
        private float escala = 1;
        private Color cor = Color.White;
        /// <summary>
        /// Null means no explicit origin, which makes OrigemFinal use Celula.OrigemPadrao.
        /// </summary>
        private Vector2? origem;
        /// <summary>
        /// Starting at Personalizada means no automatic origin is computed until another anchor is
        /// chosen.
        /// </summary>
        private PosicaoOrigem posicaoOrigem = PosicaoOrigem.Personalizada;

        public string IdDepositoSpriteSheet { get; private set; }
        public string IdSpriteSheet { get; private set; }
        public string IdCelula { get; private set; }
        public Celula Celula { get; private set; }
        public float MeioHorizontal { get; private set; }
        public float MeioVertical { get; private set; }
        public SpriteEffects Espelhamento { get; set; }
        public TipoRotacao Rotacao { get; set; }

        public float Escala
        {
            get { return escala; }
            set { escala = value; }
        }

        public Color Cor
        {
            get { return cor; }
            set { cor = value; }
        }

        public byte Alpha
        {
            get { return Cor.A; }
            // Writes through the field because Color is a value type, so the property would only
            // hand back a copy.
            set { cor.A = value; }
        }

        public Vector2? Origem
        {
            get { return origem; }
            set
            {
                origem = value;
                // Switching to Personalizada runs AplicarOrigemAutomatica, but that method has no
                // case for it, so the value just stored is kept.
                this.PosicaoOrigem = PosicaoOrigem.Personalizada;
            }
        }

        public PosicaoOrigem PosicaoOrigem
        {
            get { return posicaoOrigem; }
            set
            {
                posicaoOrigem = value;
                // Anchors on the right or bottom edge read Celula.Superficie, so they need a cell
                // already chosen.
                AplicarOrigemAutomatica();
            }
        }

        public Texture2D Textura
        {
            get { return Celula.SpriteSheet.Textura; }
        }

        public Vector2 OrigemFinal
        {
            get { return Origem ?? Celula.OrigemPadrao; }
        }

        public Sprite()
        {
        }

        public Sprite(string idDepositoSpriteSheet, string idSpriteSheet, string idCelula)
        {
            TrocarCelula(idDepositoSpriteSheet, idSpriteSheet, idCelula);
        }

        public void AddAlpha(int valor)
        {
            int alpha = Alpha + valor;
            // Summing in int lets the result be clamped before narrowing to byte: 250 + 20 = 270
            // clamps to 255, and 10 − 30 = −20 clamps to 0.
            alpha = Math.Max(0, Math.Min(255, alpha));    
            
            Alpha = (byte) alpha;
        }

        public void TrocarCelula(string idDepositoSpriteSheet, string idSpriteSheet, string idCelula)
        {
            IdDepositoSpriteSheet = idDepositoSpriteSheet;
            IdSpriteSheet = idSpriteSheet;
            IdCelula = idCelula;
            Celula = Servicos.Get<ContainerDepositos>()
                .SpriteSheets(IdDepositoSpriteSheet)
                .ObterSpriteSheet(IdSpriteSheet)
                .ObterCelula(IdCelula);

            // Centre measured from pixel 0: a 32-pixel-wide cell gives (32 − 1) / 2 = 15.5.
            MeioHorizontal = (Celula.Superficie.Width - 1) / (float)2;
            MeioVertical = (Celula.Superficie.Height - 1) / (float)2;
            // Re-applies the current anchor so an automatic origin follows the new cell's size.
            AplicarOrigemAutomatica();
        }

        private void AplicarOrigemAutomatica()
        {
            // Edge anchors use size − 1 so they land on the last pixel, not one past it.
            switch (PosicaoOrigem)
            {
                case PosicaoOrigem.TopoEsquerda:
                    origem = Vector2.Zero;
                    break;
                case PosicaoOrigem.TopoCentro:
                    origem = new Vector2(MeioHorizontal, 0);
                    break;
                case PosicaoOrigem.TopoDireita:
                    origem = new Vector2(Celula.Superficie.Width - 1, 0);
                    break;
                case PosicaoOrigem.CentroEsquerda:
                    origem = new Vector2(0, MeioVertical);
                    break;
                case PosicaoOrigem.Centro:
                    origem = new Vector2(MeioHorizontal, MeioVertical);
                    break;
                case PosicaoOrigem.CentroDireita:
                    origem = new Vector2(Celula.Superficie.Width - 1, MeioVertical);
                    break;
                case PosicaoOrigem.BaixoEsquerda:
                    origem = new Vector2(0, Celula.Superficie.Height - 1);
                    break;
                case PosicaoOrigem.BaixoCentro:
                    origem = new Vector2(MeioHorizontal, Celula.Superficie.Height - 1);
                    break;
                case PosicaoOrigem.BaixoDireita:
                    origem = new Vector2(Celula.Superficie.Width - 1, Celula.Superficie.Height - 1);
                    break;
            }
        }
    }
}
