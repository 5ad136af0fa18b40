/*
 * Draws one fighter's life-panel portrait: each Draw picks the first or second character from the
 * fight screen, binds that character's current palette to the palette effect when there is one,
 * and draws the portrait cell centred at a fixed left or right position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    /// <summary>Retrato do personagem no painel de life, colorido pela paleta atual do personagem.</summary>
    public class PortraitPersonagem
    {
        private readonly Renderizador2D renderizador2D;

        private readonly Effect aplicaPaleta;

        private readonly TelaLuta telaLuta;

        private readonly bool esquerda;

        private readonly Vector2 posicaoEsquerda = new Vector2(50, 64);

        private readonly Vector2 posicaoDireita = new Vector2(590, 64);

        /// <summary>
        /// Read on every Draw, so the portrait follows whichever characters the fight screen holds
        /// at that moment.
        /// </summary>
        private Personagem Personagem => this.esquerda ? this.telaLuta.PersonagemUm : this.telaLuta.PersonagemDois;

        /// <summary>
        /// Services are fetched here, so Renderizador2D, Effect and TelaLuta must already be
        /// registered when the portrait is built.
        /// </summary>
        public PortraitPersonagem(bool esquerda)
        {
            this.esquerda = esquerda;
            this.renderizador2D = Servicos.Get<Renderizador2D>();
            this.aplicaPaleta = Servicos.Get<Effect>();
            this.telaLuta = Servicos.Get<TelaLuta>();
        }

        public void Draw()
        {
            Celula celula = this.Personagem.CelulaProtraitLife;
            Texture2D texturaPaleta = this.Personagem.PaletaAtual();
            if (texturaPaleta != null)
            {
                this.aplicaPaleta.Parameters["PaletaAtual"].SetValue(texturaPaleta);
                this.aplicaPaleta.Techniques[0].Passes[0].Apply();
            }

            // Origin at the cell's centre, so (50, 64) and (590, 64) are where its centre lands.
            Vector2 origem = new Vector2(celula.Superficie.Width / 2f, celula.Superficie.Height / 2f);
            this.renderizador2D.DesenharSprite(celula, origem, 1f, SpriteEffects.None, TipoRotacao.Nula,
                this.esquerda ? this.posicaoEsquerda : this.posicaoDireita, this.esquerda, Color.White);
        }
    }
}
