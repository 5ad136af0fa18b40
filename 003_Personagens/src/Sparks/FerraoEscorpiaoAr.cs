/*
 * Flame spark for Lucy's aerial scorpion sting. It takes the character's current position and
 * facing, picks the special or normal sprite from the flag, and is always fully opaque.
 */
namespace Zalvovo.TrafMinimal.Sparks
{
    using Engine;

    public class FerraoEscorpiaoAr : Spark 
    {
        public FerraoEscorpiaoAr(Personagem personagem, bool especial) : base(especial ? @"Lucy_Escorpiao_Flame_03_Especial" : @"Lucy_Escorpiao_Flame_03_Normal")
        {
            Posicao = new Microsoft.Xna.Framework.Vector2(personagem.Posicao.X, personagem.Posicao.Y);
            ViradoParaDireita = personagem.ViradoParaDireita;
        }

        /// <summary>
        /// Fixed at 255, so this spark never fades.
        /// </summary>
        public override byte Alpha
        {
            get { return 255; }
        }
    }
}
