/*
 * Flashes the whole screen during a fight. Update runs each frame. It remembers both fighters'
 * life from the previous frame and starts a six-frame flash when either life drops to a positive
 * multiple of 20. A counter-attack by either fighter starts a three-frame flash instead. Draw then
 * fills the native-resolution rectangle with a colour chosen by whether the remaining count is
 * even. The counter is shared between the two methods, so Update must run before Draw in each
 * frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class PiscaTela
    {
        private readonly TelaLuta telaLuta;
        private readonly Renderizador2D renderizador2D;

        private readonly Engine.Video.GerenciadorVideoJogo gerenciadorVideoJogo;

        private readonly SpriteBatch spriteBatch;
        /// <summary>
        /// The first colour is black, the second is white and the counter-attack colour is blue,
        /// all fully opaque.
        /// </summary>
        private readonly Color corUm = new Color(0, 0, 0, 255);
        private readonly Color corDois = new Color(255, 255, 255, 255);
        private readonly Color corContraAtaque = new Color(0, 0, 255, 255);

        /// <summary>
        /// Both previous-life fields start at 0, so no life drop is seen on the first frame.
        /// </summary>
        private int vidaPersonagemUmAnterior;

        private int vidaPersonagemDoisAnterior;

        private bool contraAtaque;

        /// <summary>
        /// Frames left to draw. Values below 1 draw nothing, and it keeps going negative while
        /// idle.
        /// </summary>
        private int contadorParaDesenhar;

        public PiscaTela()
        {
            this.spriteBatch = Servicos.Get<SpriteBatch>();
            this.gerenciadorVideoJogo = Servicos.Get<Engine.Video.GerenciadorVideoJogo>();
            this.renderizador2D = Servicos.Get<Renderizador2D>();
            this.telaLuta = Servicos.Get<TelaLuta>();
        }

        public void Update(long frameJogo)
        {
            // The counter is decremented before the triggers, so a new flash is seen at its full
            // value by the Draw of the same frame.
            this.contadorParaDesenhar--;
            // Life 100 to 80 triggers the flash. Life 85 to 81 does not. A drop to 0 is excluded
            // by Vida > 0.
            if ((this.vidaPersonagemUmAnterior > this.telaLuta.PersonagemUm.Vida && this.telaLuta.PersonagemUm.Vida % 20 == 0 && this.telaLuta.PersonagemUm.Vida > 0) ||
                (this.vidaPersonagemDoisAnterior > this.telaLuta.PersonagemDois.Vida && this.telaLuta.PersonagemDois.Vida % 20 == 0 && this.telaLuta.PersonagemDois.Vida > 0))
            {
                this.contadorParaDesenhar = 6;
                this.contraAtaque = false;
            }

            // This check comes second, so a counter-attack on the same frame as a life-step flash
            // replaces it with the shorter blue one.
            if (this.telaLuta.PersonagemUm.ExecutouContraAtaque || this.telaLuta.PersonagemDois.ExecutouContraAtaque)
            {
                this.contadorParaDesenhar = 3;
                this.contraAtaque = true;
            }

            // Both lives are stored every frame, so each drop is compared only with the frame just
            // before it.
            this.vidaPersonagemUmAnterior = this.telaLuta.PersonagemUm.Vida;
            this.vidaPersonagemDoisAnterior = this.telaLuta.PersonagemDois.Vida;
        }

        public void Draw()
        {
            if (this.contadorParaDesenhar < 1)
            {
                return;
            }

            var matrizProjecao = this.gerenciadorVideoJogo.MatrizProjecao;

            this.spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, null, matrizProjecao);

            Color cor;

            // Even counts draw black. A six-frame flash therefore runs black, white, black, white,
            // black, white, and a three-frame one runs blue, black, blue.
            if (this.contraAtaque)
            {
                cor = (this.contadorParaDesenhar % 2 == 0) ? this.corUm : this.corContraAtaque;
            }
            else
            {
                cor = (this.contadorParaDesenhar % 2 == 0) ? this.corUm : this.corDois;
            }

            this.renderizador2D.DesenharRetangulo(new Rectangle(0, 0, this.gerenciadorVideoJogo.LarguraResolucaoNativa, this.gerenciadorVideoJogo.AlturaResolucaoNativa), cor, true);

            this.spriteBatch.End();
        }
    }
}
