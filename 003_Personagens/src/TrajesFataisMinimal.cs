/*
 * Runs the game loop for a fixed 640 by 384 game area at a target of 60 frames per second.
 * LoadContent registers shared services, adds the numbered systems, initializes both groups, opens
 * the title screen and then reads the parameter files. Each Update reads the keyboard, handles
 * video toggles and the debugger. Unless the game is paused, it advances a frame counter that is
 * passed to every system update and draw. Draw re-sends textures to the graphics device when
 * needed, then draws the systems, optional debug overlays and a banner.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;
using Zalvovo.Engine.Recursos;
using Zalvovo.Engine.Sistemas;
using Zalvovo.Engine.Video;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Telas;
using Zalvovo.TrafMinimal.Telas.Hud;

namespace Zalvovo.TrafMinimal
{
    public class TrajesFataisMinimal : Game
    {
        private const int LarguraJogo = 640;
        private const int AlturaJogo = 384;
        /// <summary>
        /// Frame rate used for TargetElapsedTime: 1 / 60 gives a target of about 16.7 ms per
        /// update.
        /// </summary>
        private const float Fps = 60;

        private bool emPausa;
        /// <summary>
        /// Pure green, passed to the resource manager as its CorChave.
        /// </summary>
        private static readonly Color CorChaveTexturas = new Color(0, 255, 0);

        /// <summary>
        /// Counts only frames where AtualizarJogo ran, so it stops while paused and steps by one on
        /// each single-frame advance.
        /// </summary>
        private long frameJogo;

        private readonly DispositivoTeclado dispositivoTeclado;
        /// <summary>
        /// Set by the video manager's InvalidouGraphicsDevice event and consumed in the next Draw.
        /// </summary>
        private bool deveReenviarTexturasParaPlacaGrafica;

        private readonly GerenciadorVideoJogo gerenciadorVideoJogo;
        private GerenciadorRecursos gerenciadorRecursos;
        private Debugger debugger;
        private SpriteBatch spriteBatch;
        private SpriteFont fonteDebug;
        private Renderizador2D renderizador2D;

        private Texto textoWip;

        /// <summary>
        /// Textures reported by the resource manager since the last Draw. Draw sends them and
        /// clears the list.
        /// </summary>
        private readonly List<Texture2D> novasTexturasCarregadas = new List<Texture2D>();

        public TrajesFataisMinimal()
        {
            // Configuracoes must be initialized first, because every setting read below comes from
            // it.
            Configuracoes.Inicializar();
            IsMouseVisible = Configuracoes.MouseVisible;
            Window.AllowUserResizing = true;

            TargetElapsedTime = System.TimeSpan.FromSeconds(1 / Fps);
            IsFixedTimeStep = Configuracoes.FixedTime;

            dispositivoTeclado = new DispositivoTeclado();
            gerenciadorVideoJogo = new GerenciadorVideoJogo(this, LarguraJogo, AlturaJogo, Configuracoes.KeepAspectRatio,
                                                            true, Configuracoes.AbrirEmFullScreen, Configuracoes.VSync,
                                                            Configuracoes.LarguraFullScreen,
                                                            Configuracoes.AlturaFullScreen);
            // Only raises a flag. The re-send happens in Draw, where the sprite batch is used.
            gerenciadorVideoJogo.InvalidouGraphicsDevice += () => deveReenviarTexturasParaPlacaGrafica = true;
        }

        protected override void LoadContent()
        {
            // Services come before systems, and Servicos.Initialize runs before
            // SystemsManager.Initialize.
            ConstruirServicos();
            ConstruirSistemas();
            Servicos.Initialize();
            SystemsManager.Initialize();

            SystemsManager.Get<GerenciadorTelas>().TrocarTela("TelaTitulo");

            Constantes.Carregar();

            textoWip = new Texto("Entradas", PosicaoOrigem.Centro, new Vector2(320, 10), Color.White,
                                 "Work in Progress - Open Beta 0.2.0");

            base.LoadContent();
        }

        private void ConstruirSistemas()
        {
            // Each system gets a number plus its own update and draw flags. Input, player,
            // animation and camera systems only update. Sprite and central rendering only draw.
            // The screen manager does both.
            SystemsManager.Add(new GerenciadorDispositivosEntrada(0) { DrawEnabled = false, UpdateEnabled = true });
            SystemsManager.Add(new GerenciadorJogadores(1) { DrawEnabled = false, UpdateEnabled = true });
            SystemsManager.Add(new GerenciadorTelas(2) { DrawEnabled = true, UpdateEnabled = true });
            SystemsManager.Add(new SistemaAnimacao(3) { DrawEnabled = false, UpdateEnabled = true });
            SystemsManager.Add(new GerenciadorCamera(4) { DrawEnabled = false, UpdateEnabled = true });
            SystemsManager.Add(new RenderizacaoSprites(5) { DrawEnabled = true, UpdateEnabled = false });
            SystemsManager.Add(new CentralRenderizacao(6) { DrawEnabled = true, UpdateEnabled = false });
        }

        private void ConstruirServicos()
        {
            // Registers the texture event before any other load, so later textures reach the
            // re-send list.
            gerenciadorRecursos = new GerenciadorRecursos(Services, GraphicsDevice)
                {
                    PodeCarregarTexturasPeloArquivoOriginal = true,
                    CorChave = CorChaveTexturas
                };
            gerenciadorRecursos.CarregouNovaTextura += GerenciadorRecursosCarregouNovaTextura;
            spriteBatch = new SpriteBatch(GraphicsDevice);
            debugger = new Debugger(dispositivoTeclado);
            fonteDebug = gerenciadorRecursos.Load<SpriteFont>("Conteudo\\Fontes\\Debug");
            renderizador2D = new Renderizador2D();

            Servicos.Set(gerenciadorVideoJogo);
            // Passing the type explicitly registers Services under System.IServiceProvider instead
            // of its concrete type.
            Servicos.Set<System.IServiceProvider>(Services);
            Servicos.Set(GraphicsDevice);
            Servicos.Set(new ContainerDepositos());
            Servicos.Set(new HudLuta());
            Servicos.Set(new RenderizadorSombras());
            Servicos.Set(gerenciadorRecursos.Load<Effect>(Path.Combine(Diretorio.DiretorioEfeitos, "e_AplicaPaleta")));
            Servicos.Set(fonteDebug);
            Servicos.Set(gerenciadorRecursos);
            Servicos.Set(debugger);
            Servicos.Set(renderizador2D);
            Servicos.Set(spriteBatch);
            Servicos.Set(new Camera());
            Servicos.Set(new System.Random());
            Servicos.Set(new AnuncioRound());
            Servicos.Set(new Som.TocadorMusicas());
        }

        protected override void UnloadContent()
        {
            // Systems are unloaded before the services they may use.
            SystemsManager.UnloadContent();
            Servicos.UnloadContent();
            
            base.UnloadContent();
        }

        protected override void Update(GameTime gameTime)
        {
            // Keyboard, video toggles and the debugger run every update, even while paused.
            dispositivoTeclado.Update();
            ComandosVideo();
            debugger.Update();

            // While paused, pressing M clears the pause but this update still returns. Pressing
            // Space advances exactly one frame and the game stays paused.
            if (emPausa)
            {
                if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.M))
                {
                    emPausa = false;
                }

                if (!dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.Space))
                {
                    return;
                }
            }

            AtualizarJogo(gameTime);

            // Toggling after the update means the frame where M is pressed still runs before the
            // pause takes effect.
            if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.M))
            {
                emPausa = !emPausa;
            }
        }

        /// <summary>
        /// Alt plus Enter switches fullscreen, F11 switches keeping the aspect ratio, and F12
        /// switches the fixed time step.
        /// </summary>
        private void ComandosVideo()
        {
            if (dispositivoTeclado.EntradaEstaPressionada(Keys.LeftAlt) ||
                dispositivoTeclado.EntradaEstaPressionada(Keys.RightAlt))
            {
                if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.Enter))
                {
                    gerenciadorVideoJogo.FullScreen = !gerenciadorVideoJogo.FullScreen;
                }
            }

            if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.F11))
            {
                gerenciadorVideoJogo.ManterProporcao = !gerenciadorVideoJogo.ManterProporcao;
            }

            if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.F12))
            {
                IsFixedTimeStep = !IsFixedTimeStep;
            }
        }

        private void AtualizarJogo(GameTime gameTime)
        {
            // The increment comes before the systems run, so the first update they see carries
            // frame 1.
            frameJogo++;

            SystemsManager.Update(frameJogo);

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Configuracoes.CorFundo);

            // After invalidation every loaded texture is sent. The new-texture list is cleared
            // too, because the full set already covers it.
            if (deveReenviarTexturasParaPlacaGrafica)
            {
                ReenviarTexturasCarregadasParaPlacaGrafica(gerenciadorRecursos.TexturasCarregadas);
                deveReenviarTexturasParaPlacaGrafica = false;
                novasTexturasCarregadas.Clear();
            }

            if(novasTexturasCarregadas.Count > 0)
            {
                ReenviarTexturasCarregadasParaPlacaGrafica(novasTexturasCarregadas);
                novasTexturasCarregadas.Clear();
            }

            SystemsManager.Draw(frameJogo);

            // Opens a sprite batch only if at least one overlay is on.
            if (debugger.DeveDesenharBufferComandos || debugger.DeveDesenharInfoVideo ||
                debugger.DeveDesenharTempoJogo || debugger.DeveDesenharInfoCamera || debugger.DeveExibirCruz)
            {
                spriteBatch.Begin();
                if (debugger.DeveDesenharTempoJogo)
                {
                    DesenharTempoJogo();
                }
                if (debugger.DeveDesenharBufferComandos)
                {
                    DesenharBufferComandos();
                }
                if (debugger.DeveDesenharInfoVideo)
                {
                    DesenharDebugVideo();
                }
                if (debugger.DeveDesenharInfoCamera)
                {
                    DesenharDebugCamera();
                }
                if (debugger.DeveExibirCruz)
                {
                    DesenharCruz();
                }

                spriteBatch.End();
            }

            // Drawn in Immediate mode with the video manager's projection matrix. The banner's x
            // of 320 is half of the 640-wide game area, so with PosicaoOrigem.Centro it sits
            // centered at the top.
            spriteBatch.Begin(SpriteSortMode.Immediate, null, null, null, null, null, gerenciadorVideoJogo.MatrizProjecao);
            textoWip.Draw();
            spriteBatch.End();

            base.Draw(gameTime);
        }

        private void GerenciadorRecursosCarregouNovaTextura(object sender, TexturaCarregadaArgs texturaCarregadaArgs)
        {
            novasTexturasCarregadas.Add(texturaCarregadaArgs.Textura);
        }

        /// <summary>
        /// An empty list returns early, so no batch is begun for nothing.
        /// </summary>
        private void ReenviarTexturasCarregadasParaPlacaGrafica(IList<Texture2D> texturas)
        {
            if (texturas.Count == 0)
            {
                return;
            }

            spriteBatch.Begin();

            foreach (Texture2D texture in texturas)
            {
                // Draws each texture into a one-pixel rectangle at the corner, so the device uses
                // every listed texture once without showing it at full size.
                spriteBatch.Draw(texture, new Rectangle(0, 0, 1, 1), Color.White);
            }

            spriteBatch.End();
        }

        private void DesenharTempoJogo()
        {
            // Placed 30 pixels above the bottom of the current viewport, so it follows resizes.
            spriteBatch.DrawString(fonteDebug, frameJogo.ToString(), new Vector2(20, gerenciadorVideoJogo.GraphicsDevice.Viewport.Height - 30), Color.White);
        }

        private void DesenharDebugVideo()
        {
            spriteBatch.DrawString(fonteDebug, "GraphicsDevice.Adapter.CurrentDisplayMode = " + GraphicsDevice.Adapter.CurrentDisplayMode.Width + " X " + GraphicsDevice.Adapter.CurrentDisplayMode.Height, new Vector2(10, 10), Color.White);
            spriteBatch.DrawString(fonteDebug, "GraphicsDevice.ScissorRectangle = " + GraphicsDevice.ScissorRectangle.Width + " X " + GraphicsDevice.ScissorRectangle.Height, new Vector2(10, 25), Color.White);
            spriteBatch.DrawString(fonteDebug, "GraphicsDevice.Viewport = " + GraphicsDevice.Viewport.Width + " X " + GraphicsDevice.Viewport.Height, new Vector2(10, 40), Color.White);
            spriteBatch.DrawString(fonteDebug, "GraphicsDeviceManager.PreferredBackBuffer = " + gerenciadorVideoJogo.GraphicsDeviceManager.PreferredBackBufferWidth + " X " + gerenciadorVideoJogo.GraphicsDeviceManager.PreferredBackBufferHeight, new Vector2(10, 55), Color.White);
        }

        private void DesenharDebugCamera()
        {
            spriteBatch.DrawString(fonteDebug, Servicos.Get<Camera>().AreaAtualExibida().ToString(), new Vector2(20, 20), Color.White);
        }

        private void DesenharCruz()
        {
            spriteBatch.DrawString(fonteDebug, debugger.PosicaoCruz.ToString(), new Vector2(10, 10), Color.Black);
            renderizador2D.DesenharCruz(debugger.PosicaoCruz, Color.White, 5);
        }

        private void DesenharBufferComandos()
        {
            int contador = 1;
            // Lists player one's executed commands one per line, 15 pixels apart, starting at y
            // 15, at 0.8 scale.
            foreach (var comandoExecutado in SystemsManager.Get<GerenciadorJogadores>().JogadorUm.GerenciadorControleJogador.BufferComandosExecutados.Todos)
            {
                spriteBatch.DrawString(fonteDebug, comandoExecutado.ToString(), new Vector2(10, contador * 15), Color.White, 0f, Vector2.Zero, 0.8f, SpriteEffects.None, 0f);
                contador++;
            }
        }
    }
}
