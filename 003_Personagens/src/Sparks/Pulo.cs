/*
 * Spark that copies a character's position and facing when created, drawn with fixed alpha 200.
 */
using Microsoft.Xna.Framework;

namespace Zalvovo.TrafMinimal.Sparks
{
    public class Pulo : Spark
    {
        public Pulo(Personagem personagem) : base("Pulo")
        {
            Posicao = personagem.Posicao;
            ViradoParaDireita = personagem.ViradoParaDireita;
        }

        public override byte Alpha
        {
            get { return 200; }
        }
    }
}
