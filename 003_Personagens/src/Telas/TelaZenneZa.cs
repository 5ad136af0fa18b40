/*
 * Opening logo screen in three phases: the logo fades in, holds, then fades out, after which the
 * title screen is shown. Reiniciar resets the frame counter, alpha and phase. Update advances the
 * counter and runs the current phase. Draw clears to black and draws the logo with additive
 * blending.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.Video;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;

namespace Zalvovo.TrafMinimal.Telas
{
    public class TelaZenneZa : Tela
    {
        private GerenciadorTelas gerenciadorTelas;
        private SpriteBatch spriteBatch;
        private GraphicsDevice graphicsDevice;
        private GerenciadorVideoJogo gerenciadorVideoJogo;
        private GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada;
        private GerenciadorJogadores gerenciadorJogadores;
        private SpriteEstatico spriteLogo;
        /// <summary>
        /// Frames since Reiniciar, fade-in included. The hold phase compares it with 300.
        /// </summary>
        private int frameAtual;
        /// <summary>
        /// Current phase. It moves only forward: Surgindo, then Parada, then Sumindo.
        /// </summary>
        private EstadoTela estado;

        public override string Id => nameof(TelaZenneZa);

        public override void Initialize()
        {
            gerenciadorTelas = Ecs.SystemsManager.Get<GerenciadorTelas>();
            spriteBatch = Servicos.Get<SpriteBatch>();
            graphicsDevice = Servicos.Get<GraphicsDevice>();
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            gerenciadorDispositivosEntrada = Ecs.SystemsManager.Get<GerenciadorDispositivosEntrada>();
            gerenciadorJogadores = Ecs.SystemsManager.Get<GerenciadorJogadores>();

            // The logo is placed by its center at the screen center.
            spriteLogo = new SpriteEstatico("Interface", "1", "143")
            {
                PosicaoOrigem = PosicaoOrigem.Centro,
                Posicao = gerenciadorVideoJogo.CentroTela
            };
        }

        /// <summary>
        /// Sets the starting point Update relies on: counter at zero, logo invisible, phase
        /// Surgindo.
        /// </summary>
        public override void Reiniciar()
        {
            frameAtual = 0;
            spriteLogo.Alpha = 0;
            estado = EstadoTela.Surgindo;
        }

        public override void Update(long frameJogo)
        {
            // Counted in every phase, so the 300-frame limit includes the fade-in.
            ++frameAtual;
            if (estado == EstadoTela.Surgindo)
            {
                // Adds 3 per frame. Starting at 0, alpha reaches exactly 255 after 85 frames,
                // since 255 is a multiple of 3.
                spriteLogo.AddAlpha(3);
                if (spriteLogo.Alpha != byte.MaxValue)
                    return;
                // The switch to Parada takes effect on the next Update; this frame does nothing
                // more.
                estado = EstadoTela.Parada;
            }
            else if (estado == EstadoTela.Parada)
            {
                // The hold ends when the counter is exactly 300, or when Enter, Escape, Space or
                // either player's Start is held. After an 85-frame fade-in, the automatic end
                // comes about 215 frames into the hold.
                if (frameAtual != 300 &&
                    !gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaEstaPressionada(
                        Microsoft.Xna.Framework.Input.Keys.Enter) &&
                    (!gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaEstaPressionada(
                         Microsoft.Xna.Framework.Input.Keys.Escape) &&
                     !gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaEstaPressionada(
                         Microsoft.Xna.Framework.Input.Keys.Space)) &&
                    (!gerenciadorJogadores.JogadorUm.GerenciadorControleJogador.ControleJogador
                         .ComandosEstaoPressionados(Zalvovo.Engine.ManuseioEntrada.Controles.Comando.Start) &&
                     !gerenciadorJogadores.JogadorDois.GerenciadorControleJogador.ControleJogador
                         .ComandosEstaoPressionados(Zalvovo.Engine.ManuseioEntrada.Controles.Comando.Start)))
                    return;
                estado = EstadoTela.Sumindo;
            }
            else
            {
                // Catches any value outside the three phases.
                if (estado != EstadoTela.Sumindo)
                    return;
                // Removes 4 per frame. From 255, alpha is 3 after 63 frames, before the final
                // step.
                spriteLogo.AddAlpha(-4);
                if (spriteLogo.Alpha != 0)
                    return;
                // Switches screens once alpha reaches 0.
                gerenciadorTelas.TrocarTela(nameof(TelaTitulo));
            }
        }

        public override void Draw(long frameJogo)
        {
            // Clears to black each frame; the logo is then blended additively on top of it.
            graphicsDevice.Clear(Microsoft.Xna.Framework.Color.Black);
            Matrix projecao = gerenciadorVideoJogo.MatrizProjecao;
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive, null,
                null, null, null, projecao);
            spriteLogo.Draw();
            spriteBatch.End();
        }

        /// <summary>
        /// Order of the phases Update walks through.
        /// </summary>
        private enum EstadoTela
        {
            Surgindo,
            Parada,
            Sumindo,
        }
    }
}
