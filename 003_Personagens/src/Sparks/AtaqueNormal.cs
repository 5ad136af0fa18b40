/*
 * Hit spark placed at the center of the collision rectangle, facing the same way as the attacker,
 * drawn at full opacity.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zalvovo.TrafMinimal.Sparks
{
    public class AtaqueNormal : Spark
    {
        public AtaqueNormal(Rectangle areaColisao, bool atacanteViradoParaDireita)
            : base("Ataque2")
        {
            // For X 10 and width 20, Right minus Width/2 gives 20, the center; integer division
            // rounds odd sizes down.
            Posicao = new Vector2(areaColisao.Right - areaColisao.Width / 2, areaColisao.Bottom - areaColisao.Height / 2);
            ViradoParaDireita = atacanteViradoParaDireita;
        }

        public override byte Alpha { get { return 255; } }
    }
}
