/*
 * Draws one fighter's name plate in the fight HUD. The left or right side is fixed at
 * construction. Services are fetched once in the constructor, while the fighter and its sprite
 * cell are looked up again on every Draw. This lets the plate follow whichever character currently
 * sits in that player slot.
 */
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class NomePersonagem
    {
        private const int DistanciaDoMeioDaTela = 140;

        private const int Altura = 71;

        private readonly SpriteBatch spriteBatch;

        private readonly Renderizador2D renderizador2D;

        private readonly TelaLuta telaLuta;

        private readonly ContainerDepositos containerDepositos;

        private readonly bool esquerda;

        private readonly Vector2 posicao;

        /// <summary>
        /// The fighter is read from TelaLuta on each access rather than stored, so a swapped
        /// fighter shows its own name.
        /// </summary>
        private Personagem Personagem => this.esquerda ? this.telaLuta.PersonagemUm : this.telaLuta.PersonagemDois;

        /// <summary>
        /// The cell name is the fighter's Nome plus a side suffix. For example, a left-side fighter
        /// named "Lucy" uses cell "Lucy1", and the same fighter on the right uses "Lucy2".
        /// </summary>
        private Zalvovo.Engine.ManuseioAnimacao.SpriteSheets.Celula CelulaNome => this.containerDepositos.SpriteSheets("Interface").ObterSpriteSheet("2").ObterCelula(this.Personagem.Nome + (this.esquerda ? "1" : "2"));

        public NomePersonagem(bool esquerda)
        {
            this.esquerda = esquerda;
            this.spriteBatch = Servicos.Get<SpriteBatch>();
            this.renderizador2D = Servicos.Get<Renderizador2D>();
            this.telaLuta = Servicos.Get<TelaLuta>();
            this.containerDepositos = Servicos.Get<ContainerDepositos>();
            // X is offset from 320 by 140 pixels. The left plate sits at (180, 71) and the right
            // plate at (460, 71).
            var distanciaOtimizada = this.esquerda ? -DistanciaDoMeioDaTela : DistanciaDoMeioDaTela;
            this.posicao = new Vector2(320 + distanciaOtimizada, Altura);
        }

        public void Draw()
        {
            // CelulaNome is a computed property, so this call performs the cell lookup three times
            // per draw.
            this.renderizador2D.DesenharSprite(this.CelulaNome.SpriteSheet.Textura, this.CelulaNome.Superficie,
                this.CelulaNome.OrigemPadrao, 1f, 0f, SpriteEffects.None, 0, this.posicao);
        }
    }
}
