/*
 * Looping spark placed at a character's current position. The constructor stores the opposite of
 * its left-facing flag as ViradoParaDireita, and TrocarAnimacao switches it to
 * Lourenco_Carcara_Pousa.
 */
namespace Zalvovo.TrafMinimal.Sparks
{
    using Microsoft.Xna.Framework;

    public class Carcara : Spark
    {
        public Carcara(Personagem personagem, bool viradoParaEsquerda) : base("Lourenco_Carcara_Loop")
        {
            this.Posicao = new Vector2(personagem.Posicao.X, personagem.Posicao.Y);
            this.ViradoParaDireita = !viradoParaEsquerda;
        }

        public override byte Alpha => 255;

        public override void Update(long frameJogo)
        {
            base.Update(frameJogo);
        }

        public void TrocarAnimacao()
        {
            this.Sprite.ControladorAnimacoes.TrocarAnimacao("Lourenco_Carcara_Pousa", false, 1);
        }
    }
}
