/*
 * A fully opaque spark placed at the character's position and facing. The constructor's flag picks
 * one of two animation ids.
 */
#region

using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

#endregion

namespace Zalvovo.TrafMinimal.Sparks
{
    public class FerraoEscorpiaoCima : Spark
    {
        public override byte Alpha => 255;

        public FerraoEscorpiaoCima(Personagem personagem, bool primeiraParte) : base(primeiraParte ? "Lucy_Cima_01" : "Lucy_cima_02")
        {
            this.Posicao = new Vector2(personagem.Posicao.X, personagem.Posicao.Y);
            this.ViradoParaDireita = personagem.ViradoParaDireita;
        }
    }
}
