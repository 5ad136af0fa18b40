/*
 * A spark drawn at alpha 200. It is placed 80 units above the given position and uses the given
 * facing.
 */
#region

using Microsoft.Xna.Framework;

#endregion

namespace Zalvovo.TrafMinimal.Sparks
{
    public class PuloParede : Spark
    {
        public override byte Alpha => 200;

        public PuloParede(Vector2 posicaoPersonagem, bool viradoParaDireita) : base("PuloCanto")
        {
            this.Posicao = new Vector2(posicaoPersonagem.X, posicaoPersonagem.Y - 80);
            this.ViradoParaDireita = viradoParaDireita;
        }
    }
}
