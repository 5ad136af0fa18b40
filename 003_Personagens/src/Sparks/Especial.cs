/*
 * Spark placed 100 units above the character's position, facing the same way, drawn at full
 * opacity.
 */
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Sparks
{
    public class Especial : Spark
    {
        public Especial(Personagem personagem)
            : base("Especial2")
        {
            Posicao = new Vector2(personagem.Posicao.X, personagem.Posicao.Y - 100);
            ViradoParaDireita = personagem.ViradoParaDireita;
        }

        public override byte Alpha { get { return 255; } }
    }
}
