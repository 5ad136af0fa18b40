using Microsoft.Xna.Framework;

namespace Zalvovo.Engine.ManuseioAnimacao.SpriteSheets
{
    /// <summary>
    /// Região retangular da textura de uma sprite sheet, com a origem usada ao desenhá-la.
    /// </summary>
    public class Celula
    {
        public string Id { get; private set; }

        public Rectangle Superficie { get; private set; }

        public Vector2 OrigemPadrao { get; private set; }

        public SpriteSheet SpriteSheet { get; private set; }

        public Celula(string id, Rectangle superficie, Vector2 origemPadrao, SpriteSheet spriteSheet)
        {
            Id = id;
            Superficie = superficie;
            OrigemPadrao = origemPadrao;
            SpriteSheet = spriteSheet;
        }

        /// <summary>
        /// Identifies the cell by its own id and its sheet's id. Requires SpriteSheet to be
        /// non-null.
        /// </summary>
        public ReferenciaCelula GerarReferenciaCelula()
        {
            return new ReferenciaCelula(Id, SpriteSheet.Id);
        }
    }
}
