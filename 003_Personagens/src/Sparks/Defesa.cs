/*
 * Spark for the Defesa2 animation, centred on the collision rectangle with integer halving and
 * drawn at full alpha.
 */
namespace Zalvovo.TrafMinimal.Sparks
{
    using Microsoft.Xna.Framework;

    public class Defesa : Spark
    {
        public Defesa(Rectangle areaColisao) : base("Defesa2")
        {
            this.Posicao = new Vector2(
                areaColisao.Right - areaColisao.Width / 2,
                areaColisao.Bottom - areaColisao.Height / 2);
        }

        public override byte Alpha => 255;
    }
}
