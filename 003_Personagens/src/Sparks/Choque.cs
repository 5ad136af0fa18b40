/*
 * Fully opaque "Choque2" spark centered on a collision rectangle.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Sparks {

    public class Choque : Spark {

        #region Construtores

        public Choque(Rectangle areaColisao) : base("Choque2") {
            // Right minus half the width gives the center: X 10, Width 20 gives 30 - 10 = 20;
            // integer division drops the half for odd sizes.
            this.Posicao = new Vector2(areaColisao.Right - areaColisao.Width / 2, areaColisao.Bottom - areaColisao.Height / 2);
        }

        #endregion

        #region Propriedades

        public override byte Alpha { get { return 255; } }

        #endregion
    }
}
