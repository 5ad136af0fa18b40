/*
 * Draws the thermometer image of the match screen. The constructor looks up the shared SpriteBatch
 * and one sprite-sheet cell once, and Draw puts that cell at a fixed screen position. Draw does
 * not call Begin or End, so the caller must already have the batch open.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class Termometro
    {
        private const string IdCelulaTermometro = "149";

        private readonly SpriteBatch spriteBatch;

        private readonly Celula celulaTermometro;

        private readonly Vector2 posicao = new Vector2(320, 47);

        public Termometro()
        {
            spriteBatch = Servicos.Get<SpriteBatch>();

            var depositoArquivos = Servicos.Get<ContainerDepositos>();
            var depositoSpriteSheets = depositoArquivos.SpriteSheets("Interface");

            // The cell is looked up once here and reused on every Draw.
            celulaTermometro = depositoSpriteSheets.ObterSpriteSheet("2").ObterCelula(IdCelulaTermometro);
        }

        public void Draw()
        {
            // The cell is drawn with its default origin, a white tint (so its colours are
            // unchanged), no rotation, scale 1 and no flipping.
            spriteBatch.Draw(celulaTermometro.SpriteSheet.Textura, posicao, celulaTermometro.Superficie, Color.White,
                             0f, celulaTermometro.OrigemPadrao, 1f, SpriteEffects.None, 0);
        }
    }
}
