/*
 * Spark fixed at the character's position and facing at creation, drawn at alpha 200 of 255.
 */
namespace Zalvovo.TrafMinimal.Sparks
{
    public class Pouso : Spark
    {
        public Pouso(Personagem personagem) : base("Pulo_Pousa")
        {
            this.Posicao = personagem.Posicao;
            this.ViradoParaDireita = personagem.ViradoParaDireita;
        }

        public override byte Alpha => 200;
    }
}
