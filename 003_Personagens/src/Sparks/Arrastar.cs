/*
 * Spark built on "Dano_Toca_Chao" at a given position with fixed alpha 200. Its facing is the
 * inverse of the flag passed in.
 */
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Sparks
{
    public class Arrastar : Spark
    {
        public Arrastar(Vector2 posicao, bool viradoParaDireita) : base ("Dano_Toca_Chao")
        {
            Posicao = posicao;
            ViradoParaDireita = !viradoParaDireita;
        }

        public override byte Alpha
        {
            get { return 200; }
        }
    }
}
