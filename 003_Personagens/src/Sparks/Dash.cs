/*
 * Dash is an effect that plays "Dash_02" at a given position with alpha 200.
 */
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Sparks
{
    public class Dash : Spark
    {
        public Dash(Vector2 posicao, bool viradoParaDireita)
            : base("Dash_02")
        {
            Posicao = posicao;
            // Facing is stored as the opposite of the argument.
            ViradoParaDireita = !viradoParaDireita;
        }

        public override byte Alpha
        {
            get { return 200; }
        }
    }
}
