/*
 * A hit spark placed at the center of the collision rectangle, drawn fully opaque and facing
 * opposite to the attacker.
 */
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Sparks
{
    public class Corte : Spark
    {
        public Corte(Rectangle areaColisao, bool atacanteViradoParaDireita) : base("Spark_Corte")
        {
            // Right minus half the width equals X plus half the width, using integer division. For
            // example, X 100 and Width 41 give 141 − 20 = 121.
            Posicao = new Vector2(areaColisao.Right - areaColisao.Width / 2, areaColisao.Bottom - (areaColisao.Height / 2));
            ViradoParaDireita = !atacanteViradoParaDireita;
        }

        public override byte Alpha { get { return 255; } }
    }
}
