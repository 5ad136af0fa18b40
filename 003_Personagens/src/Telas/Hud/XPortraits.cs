/*
 * Keeps up to two X objects, one per side of the HUD, and clears each slot in Update once its
 * object reports it is no longer alive. Draw renders the middle plane of the current animation
 * frame of each filled slot at a fixed screen position. The right slot is mirrored, and each
 * object's Alpha is used as the draw opacity.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.Engine.ManuseioAnimacao;
using Microsoft.Xna.Framework.Audio;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class XPortraits
    {
        private readonly Renderizador2D renderizador2D;

        public X XEsquerda { get; set; }

        public X XDireita { get; set; }

        /// <summary>
        /// Fixed screen positions; they do not depend on the camera or on where the characters
        /// stand.
        /// </summary>
        private readonly Vector2 posicaoEsquerda = new Vector2(50, 177);

        private readonly Vector2 posicaoDireita = new Vector2(590, 177);

        public XPortraits()
        {
            this.renderizador2D = Servicos.Get<Renderizador2D>();
        }

        /// <summary>
        /// Draw skips null slots, so clearing a dead object here stops it from being drawn from the
        /// next Draw onward.
        /// </summary>
        public void Update()
        {
            if (this.XEsquerda != null && !this.XEsquerda.EstaVivo)
                this.XEsquerda = null;

            if (this.XDireita != null && !this.XDireita.EstaVivo)
                this.XDireita = null;
        }

        public void Draw()
        {
            if (this.XEsquerda != null)
                this.RenderizarX(this.XEsquerda, this.posicaoEsquerda, true);

            if (this.XDireita != null)
                this.RenderizarX(this.XDireita, this.posicaoDireita, false);
        }

        private void RenderizarX(X x, Vector2 posicao, bool viradoParaDireita)
        {
            // Only PlanoMeio is rendered; the other planes of the animation are not drawn here.
            Plano plano = x.Sprite.ControladorAnimacoes.AnimacaoAtual.PlanoMeio;

            foreach (CamadaAnimacao camada in plano.Camadas)
            {
                QuadroChaveAnimacao quadroChave = camada.QuadroChavePorFrame(x.Sprite.ControladorAnimacoes.FrameAtual);
                // This returns instead of skipping the layer, so the first layer with no key frame
                // or cell at this frame stops every later layer from being drawn in this call.
                if (quadroChave == null || quadroChave.Celula == null)
                    return;

                // The sprite is mirrored when viradoParaDireita is false, so the right slot faces
                // the opposite way from the left. Alpha is truncated to an int color channel.
                this.renderizador2D.DesenharSprite(quadroChave.Celula.SpriteSheet.Textura, quadroChave.Celula.Superficie, quadroChave.OrigemFinal, 1.0f, 0.0f,
                    quadroChave.TipoEspelhamento, quadroChave.TipoRotacao, posicao, !viradoParaDireita, new Color(255, 255, 255, (int)x.Alpha));
            }
        }
    }
}
