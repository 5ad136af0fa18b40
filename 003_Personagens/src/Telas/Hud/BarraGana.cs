/*
 * One bar of the Gana display, moved through a small state machine. It plays the GanaForma
 * animation, fills in proportion to Porcentagem, switches to a completion loop at 100, and plays
 * GanaGasta into Morta once Porcentagem falls to 0. The owning Gana object provides the preceding
 * bar. That bar is used to phase-align the completion loop and to hold back spending until it is
 * partway through its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.Paletas;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using System.Linq;

namespace Zalvovo.TrafMinimal.Telas.Hud
{
    public class BarraGana
    {
        #region Campos
        private readonly Renderizador2D renderizador2D;
        private readonly Sprite spriteBarra;
        /// <summary>
        /// Frame cell drawn behind the bar, and only while the bar is filling.
        /// </summary>
        private readonly Celula celulaMoldeBarra;
        private readonly Gana ganaPai;
        private readonly bool esquerda;
        #endregion

        #region Propriedades
        public Vector2 Posicao { get; set; }
        public EstadoBarraGana Estado { get; set; }
        public int Porcentagem { get; set; }
        #endregion

        public BarraGana(Vector2 posicao, Gana ganaPai, bool esquerda)
        {
            this.ganaPai = ganaPai;
            this.esquerda = esquerda;
            Posicao = posicao;
            renderizador2D = Servicos.Get<Renderizador2D>();
            ContainerDepositos containerDepositos = Servicos.Get<ContainerDepositos>();
            DepositoSpriteSheets depositoSpriteSheets = containerDepositos.SpriteSheets("Interface");
            DepositoAnimacoes depositoAnimacoes = containerDepositos.Animacoes("Interface");
            celulaMoldeBarra = depositoSpriteSheets.ObterSpriteSheet("1").ObterCelula("63");
            spriteBarra = new Sprite(depositoSpriteSheets, depositoAnimacoes, new DepositoPaletas8Bits(string.Empty, string.Empty));
            // Every bar starts in Surgindo with the GanaForma animation; the other states are
            // reached only through Update.
            spriteBarra.ControladorAnimacoes.TrocarAnimacao("GanaForma", false, 1);
            Estado = EstadoBarraGana.Surgindo;
        }

        #region Métodos
        public void Update(long frameJogo)
        {
            // The sprite advances before the state checks, so AnimacaoEncerrada reflects the
            // current frame.
            spriteBarra.Update();
            switch (Estado)
            {
                case EstadoBarraGana.Surgindo:
                    if (spriteBarra.ControladorAnimacoes.AnimacaoEncerrada)
                    {
                        Estado = EstadoBarraGana.Enchendo;
                        spriteBarra.ControladorAnimacoes.TrocarAnimacao("GanaEnchendo", false, 1);
                    }
                    break;
                case EstadoBarraGana.Enchendo:
                    // Only an exact value of 100 completes the bar.
                    if (Porcentagem == 100)
                    {
                        Estado = EstadoBarraGana.Completa;
                        spriteBarra.ControladorAnimacoes.TrocarAnimacao("GanaCompletaEncheu", false, 1);
                    }
                    break;
                case EstadoBarraGana.Gastando:
                    if (spriteBarra.ControladorAnimacoes.AnimacaoEncerrada)
                    {
                        // Morta has no case in this switch, so once a bar reaches it, it no longer
                        // changes state.
                        Estado = EstadoBarraGana.Morta;
                    }
                    break;
                case EstadoBarraGana.Completa:
                    // Runs once, when the completion animation ends. The loop starts 14 frames
                    // ahead of the preceding bar's current frame, wrapping by one duration: with
                    // the previous bar at frame 20 and a 30-frame loop, 34 becomes 4.
                    if (spriteBarra.ControladorAnimacoes.AnimacaoAtual.Id == "GanaCompletaEncheu"
                        && spriteBarra.ControladorAnimacoes.AnimacaoEncerrada)
                    {
                        spriteBarra.ControladorAnimacoes.TrocarAnimacao("GanaCompletaCiclo", false, 1);

                        BarraGana barraAnterior = ganaPai.BarraGanaAnteriorAEsta(this);
                        if (barraAnterior != null)
                        {
                            int frameAtual = barraAnterior.spriteBarra.ControladorAnimacoes.FrameAtual + 14;
                            if (frameAtual > spriteBarra.ControladorAnimacoes.AnimacaoAtual.DuracaoFrames)
                            {
                                frameAtual -= spriteBarra.ControladorAnimacoes.AnimacaoAtual.DuracaoFrames;
                            }
                            spriteBarra.ControladorAnimacoes.DeslocarParaOFrame(frameAtual);
                        }
                    }
                    // A completed bar starts spending only if it is the first bar, or if the
                    // preceding bar is already Gastando past frame 7, so the bars empty one after
                    // another instead of all together.
                    if (Porcentagem == 0)
                    {
                        BarraGana barraAnterior = ganaPai.BarraGanaAnteriorAEsta(this);
                        if (barraAnterior == null
                            || (barraAnterior.Estado != EstadoBarraGana.Completa
                            && (barraAnterior.Estado == EstadoBarraGana.Gastando
                                && barraAnterior.spriteBarra.ControladorAnimacoes.FrameAtual > 7)))
                        {
                            Estado = EstadoBarraGana.Gastando;
                            spriteBarra.ControladorAnimacoes.TrocarAnimacao("GanaGasta", false, 1);
                        }
                    }
                    break;
            }
        }

        public void Draw()
        {
            if (Estado == EstadoBarraGana.Enchendo)
            {
                renderizador2D.DesenharSprite(celulaMoldeBarra.SpriteSheet.Textura, celulaMoldeBarra.Superficie, celulaMoldeBarra.OrigemPadrao, 1, 0, SpriteEffects.None, TipoRotacao.Nula, Posicao, esquerda, Color.White);
            }
            // The source rectangle comes from the first layer's key frame at the current animation
            // frame.
            QuadroChaveAnimacao quadro = (QuadroChaveAnimacao)spriteBarra.ControladorAnimacoes.AnimacaoAtual.PlanoMeio.Camadas.First().QuadroChavePorFrame(spriteBarra.ControladorAnimacoes.FrameAtual);
            Rectangle superficie = quadro.Celula.Superficie;
            Vector2 posicao = Posicao;
            if (Estado == EstadoBarraGana.Enchendo)
            {
                // While filling, the visible width is scaled by the percentage: a 100-pixel cell
                // at 37 percent draws 37 pixels.
                superficie.Width = (int)(superficie.Width * (Porcentagem / 100f));
                if (!esquerda && Estado == EstadoBarraGana.Enchendo)
                {
                    // For the right-hand bar, the crop moves to the cell's right edge: with X 10
                    // and width 100 (Right 110), a 37-pixel fill starts at X 72.
                    superficie.X = quadro.Celula.Superficie.Right - superficie.Width - 1;
                }
            }
            // The esquerda flag goes to the renderer together with the key frame's own mirroring
            // and rotation.
            renderizador2D.DesenharSprite(quadro.Celula.SpriteSheet.Textura, superficie, quadro.OrigemFinal, 1, 0, quadro.TipoEspelhamento, quadro.TipoRotacao, posicao, esquerda, Color.White);
        }
        #endregion
    }
}
