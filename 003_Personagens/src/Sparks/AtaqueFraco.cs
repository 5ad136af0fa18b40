/*
 * Hit spark placed at the centre of the collision rectangle, facing the attacker's direction and
 * drawn at full alpha.
 */
namespace Zalvovo.TrafMinimal.Sparks
{
    using Microsoft.Xna.Framework;

    public class AtaqueFraco : Spark
    {
        public AtaqueFraco(Rectangle areaColisao, bool atacanteViradoParaDireita) : base("Ataque")
        {
            // Integer halving: a rectangle with X 10 and Width 21 has Right 31, giving 31 - 10 =
            // 21.
            this.Posicao = new Vector2(
                areaColisao.Right - areaColisao.Width / 2,
                areaColisao.Bottom - areaColisao.Height / 2);
            this.ViradoParaDireita = atacanteViradoParaDireita;
        }

        public override byte Alpha => 255;
    }
}
