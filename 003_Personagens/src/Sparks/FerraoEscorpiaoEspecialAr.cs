/*
 * An opaque effect that starts at the character's position and facing. After each base update it
 * snaps back onto the character's current position, while its facing stays the one captured at
 * creation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zalvovo.TrafMinimal.Sparks
{
    public class FerraoEscorpiaoEspecialAr : Spark
    {
        private readonly Personagem personagem;

        public FerraoEscorpiaoEspecialAr(Personagem personagem) : base("Lucy_Especial_Ar")
        {
            this.personagem = personagem;
            Posicao = new Vector2(personagem.Posicao.X, personagem.Posicao.Y);
            ViradoParaDireita = personagem.ViradoParaDireita;
        }

        public override void Update(long frameJogo)
        {
            base.Update(frameJogo);

            Posicao = personagem.Posicao;
        }

        public override byte Alpha { get { return 255; } }
    }
}
