/*
 * Hit spark placed at the character's position and facing at creation. It picks one of two
 * animations by whether this is the first hit and is always drawn fully opaque.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Sparks
{
    public class FerraoEscorpiaoFrente : Spark
    {
        public FerraoEscorpiaoFrente(Personagem personagem, bool primeiroHit)
            : base(primeiroHit ? "Lucy_Frente_01" : "Lucy_Frente_02")
        {
            // Copied once, so the spark stays where the hit happened instead of following the
            // character.
            this.Posicao = new Vector2(personagem.Posicao.X, personagem.Posicao.Y);
            this.ViradoParaDireita = personagem.ViradoParaDireita;
        }

        /// <summary>
        /// Fixed at full opacity, 255.
        /// </summary>
        public override byte Alpha => byte.MaxValue;
    }
}
