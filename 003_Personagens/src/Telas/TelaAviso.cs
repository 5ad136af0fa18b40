/*
 * Warning screen that shows a centred sprite in three phases: fade in, hold, fade out, then a
 * switch to "TelaCreditos". Reiniciar sets alpha to 0, resets the frame count and starts the
 * fade-in, so it must run before Update. The hold ends at frame 600 or while Enter, Escape or
 * Space is held or either player presses Traf. Draw clears to black and draws additively.
 */
namespace Zalvovo.TrafMinimal.Telas
{
    using Ecs;
    using Engine;
    using Engine.Recursos;
    using Engine.Video;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    public class TelaAviso : Tela
    {
        private GerenciadorTelas gerenciadorTelas;
        private SpriteBatch spriteBatch;
        private GraphicsDevice graphicsDevice;
        private GerenciadorVideoJogo gerenciadorVideoJogo;
        private Engine.ManuseioEntrada.Dispositivos.GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada;
        private GerenciadorJogadores gerenciadorJogadores;

        private SpriteEstatico spriteAviso;
        private int frameAtual;
        private EstadoTela estado;

        public override string Id
        {
            get { return "TelaAviso"; }
        }

        public override void Initialize()
        {
            gerenciadorTelas = SystemsManager.Get<GerenciadorTelas>();
            spriteBatch = Servicos.Get<SpriteBatch>();
            graphicsDevice = Servicos.Get<GraphicsDevice>();
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            gerenciadorDispositivosEntrada = SystemsManager.Get<Engine.ManuseioEntrada.Dispositivos.GerenciadorDispositivosEntrada>();
            gerenciadorJogadores = SystemsManager.Get<GerenciadorJogadores>();

            // Centred on the screen through the centre origin and the screen-centre position.
            spriteAviso = new SpriteEstatico("Interface", "1", "141")
            {
                PosicaoOrigem = PosicaoOrigem.Centro,
                Posicao = gerenciadorVideoJogo.CentroTela,
            };
        }

        public override void Reiniciar()
        {
            // The 600-frame limit counts from here, so the fade-in uses part of it.
            frameAtual = 0;
            spriteAviso.Alpha = 0;

            estado = EstadoTela.Surgindo;
        }

        public override void Update(long frameJogo)
        {
            frameAtual++;

            switch (estado)
            {
                case EstadoTela.Surgindo:
                {
                    // The exact check for 255 relies on 3 dividing 255 evenly (85 × 3).
                    spriteAviso.AddAlpha(3); // 85 frames para surgir

                    if (spriteAviso.Alpha == 255)
                    {
                        estado = EstadoTela.Parada;
                    }

                    break;
                }

                case EstadoTela.Parada:
                {
                    // These use held state, not fresh presses, so a key still held when the hold
                    // begins ends it at once. The timeout is an equality test, so if frame 600
                    // passes during the fade-in, only input can end the hold.
                    if (frameAtual == 600 ||
                        gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaEstaPressionada(Keys.Enter) ||
                        gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaEstaPressionada(Keys.Escape) ||
                        gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaEstaPressionada(Keys.Space) ||
                        gerenciadorJogadores.JogadorUm.GerenciadorControleJogador.ControleJogador.ComandosEstaoPressionados(Engine.ManuseioEntrada.Controles.Comando.Traf) ||
                        gerenciadorJogadores.JogadorDois.GerenciadorControleJogador.ControleJogador.ComandosEstaoPressionados(Engine.ManuseioEntrada.Controles.Comando.Traf))
                    {
                        estado = EstadoTela.Sumindo;
                    }

                    break;
                }

                case EstadoTela.Sumindo:
                {
                    // Fades out in steps of 4, faster than the fade-in steps of 3.
                    spriteAviso.AddAlpha(-4);

                    if (spriteAviso.Alpha == 0)
                    {
                        gerenciadorTelas.TrocarTela("TelaCreditos");
                    }

                    break;
                }
            }
        }

        public override void Draw(long frameJogo)
        {
            graphicsDevice.Clear(Color.Black);
            // With additive blending over black, a lower sprite alpha scales the added colour
            // down. The Alpha changes therefore appear as a fade to black.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive, null, null, null, null, gerenciadorVideoJogo.MatrizProjecao);

            spriteAviso.Draw();

            spriteBatch.End();
        }

        private enum EstadoTela
        {
            Surgindo,
            Parada,
            Sumindo,
        }
    }
}
