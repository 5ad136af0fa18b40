/*
 * Blood spark placed at the centre of a hit's collision rectangle, facing opposite the attacker,
 * and always fully opaque.
 */
namespace Zalvovo.TrafMinimal.Sparks
{
    using Engine;
    using Engine.Video;
    using Microsoft.Xna.Framework;
    using New;

    public class Sangue : Spark
    {
        public Sangue(Rectangle areaColisao, bool atacanteViradoParaDireita) : base(@"Sangue")
        {
            // Right minus half the width gives the centre X. For X=100 and Width=40: 140 - 20 =
            // 120. Integer division drops odd halves.
            Posicao = new Vector2(areaColisao.Right - (areaColisao.Width / 2), areaColisao.Bottom - (areaColisao.Height / 2));
            // Flipped relative to the attacker.
            ViradoParaDireita = !atacanteViradoParaDireita;
        }

        public override byte Alpha
        {
            get { return 255; }
        }
    }
}
