namespace Zalvovo.Engine.Video
{
    #region Usings {...}
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    #endregion

    /// <summary>
    /// Classe que gerencia os aspectos de vídeo relativos ao jogo.
    /// </summary>
    public class GerenciadorVideoJogo:IGerenciadorVideo
    {
        #region Eventos {...}

        /// <summary>
        /// Evento que ocorre quando o viewport do jogo é reconfigurado.
        /// </summary>
        public event EventHandler AlterouViewPort;
        /// <summary>
        /// Dispara o evento AlterouViewPort.
        /// </summary>
        private void OnAlterouViewPort()
        {
            // The null check fires only when at least one handler is subscribed.
            if (this.AlterouViewPort is EventHandler)
            {
                this.AlterouViewPort(this, new EventArgs());
            }
        }
        /// <summary>
        /// Evento que ocorre quando o estado do GraphicsDevice é inválido.
        /// </summary>
        public event Action InvalidouGraphicsDevice;
        /// <summary>
        /// Dispara o evento InvalidouGraphicsDevice.
        /// </summary>
        private void OnAInvalidouGraphicsDevice()
        {
            // The null check fires only when at least one handler is subscribed.
            if (this.InvalidouGraphicsDevice is Action)
            {
                this.InvalidouGraphicsDevice();
            }
        }
        #endregion

        #region Atributos {...}

        /// <summary>
        /// Escala atual de renderização do jogo, a qual depende da resolução e do viewport utilizados no momento.
        /// </summary>
        private Vector2 escalaAtual;
        /// <summary>
        /// Largura da resolução de trabalho do jogo.
        /// </summary>
        private int larguraResolucaoNativa;
        /// <summary>
        /// Altura da resolução de trabalho do jogo.
        /// </summary>
        private int alturaResolucaoNativa;
        /// <summary>
        /// Largura da resolução Full Screen do jogo.
        /// </summary>
        private int larguraResolucaoFullScreen;
        /// <summary>
        /// Altura da resolução Full Screen do jogo.
        /// </summary>
        private int alturaResolucaoFullScreen;
        /// <summary>
        /// Indica a área da tela correspondente ao ViewPort atual.
        /// </summary>
        private PosicaoViewPort posicaoViewPort;
        /// <summary>
        /// Flag que informa se a proporção da resolução de trabalho deve ser mantida no viewport.
        /// </summary>
        private bool manterProporcao;
        #endregion

        #region Propriedades {...}

        /// <summary>
        /// Referência para o gerenciador de visualização do XNA.
        /// </summary>
        public GraphicsDeviceManager GraphicsDeviceManager { get; private set; }
        /// <summary>
        /// Vetor que indica o centro da tela do jogo, em pixels.
        /// </summary>
        public Vector2 CentroTela { get; private set; }
        /// <summary>
        /// Escala atual de renderização do jogo, a qual depende da resolução e do viewport utilizados no momento.
        /// </summary>
        public Vector2 EscalaAtual
        {
            get
            {
                return this.escalaAtual;
            }
            private set
            {
                // The projection matrix is rebuilt on every assignment, so MatrizProjecao never
                // lags behind EscalaAtual.
                this.escalaAtual = value;
                this.AtualizarMatrizProjecao();
            }
        }
        /// <summary>
        /// Largura da resolução de trabalho do jogo, em pixels.
        /// </summary>
        public int LarguraResolucaoNativa
        {
            get
            {
                return this.larguraResolucaoNativa;
            }
            set
            {
                // Reconfiguring rebuilds ProporcaoResolucaoPadrao and the scale from the new
                // width. The back buffer size is not changed here. Setting width and then height
                // reconfigures twice, and the first pass uses the old height.
                this.larguraResolucaoNativa = value;
                this.ConfigurarViewPort();
                this.RecalcularMeioTela();
            }
        }
        /// <summary>
        /// Altura da resolução de trabalho do jogo, em pixels.
        /// </summary>
        public int AlturaResolucaoNativa
        {
            get
            {
                return this.alturaResolucaoNativa;
            }
            set
            {
                // Reconfiguring rebuilds ProporcaoResolucaoPadrao and the scale from the new
                // height. The back buffer size is not changed here.
                this.alturaResolucaoNativa = value;
                this.ConfigurarViewPort();
                this.RecalcularMeioTela();
            }
        }
        /// <summary>
        /// Proporção entre a largura e a altura da resolução de trabalho do jogo.
        /// </summary>
        public float ProporcaoResolucaoPadrao { get; private set; }
        /// <summary>
        /// Largura da resolução Full Screen do jogo, em pixels.
        /// </summary>
        public int LarguraResolucaoFullScreen
        {
            get
            {
                return this.larguraResolucaoFullScreen;
            }
            set
            {
                // An unchanged value skips the viewport rebuild and its ApplyChanges call.
                if (this.larguraResolucaoFullScreen == value)
                {
                    return;
                }

                this.larguraResolucaoFullScreen = value;

                // Outside full screen the value is only stored. The FullScreen setter reads it the
                // next time full screen is switched on.
                if (this.FullScreen)
                {
                    this.ConfigurarViewPort();
                }
            }
        }
        /// <summary>
        /// Altura da resolução Full Screen do jogo, em pixels.
        /// </summary>
        public int AlturaResolucaoFullScreen
        {
            get
            {
                return this.alturaResolucaoFullScreen;
            }
            set
            {
                if (this.alturaResolucaoFullScreen == value)
                {
                    return;
                }

                this.alturaResolucaoFullScreen = value;

                if (this.FullScreen)
                {
                    this.ConfigurarViewPort();
                }
            }
        }
        /// <summary>
        /// Proporção entre a largura e a altura da resolução atual do jogo.
        /// </summary>
        public float ProporcaoResolucaoAtual { get; private set; }
        /// <summary>
        /// Indica a área da tela correspondente ao ViewPort atual.
        /// </summary>
        public PosicaoViewPort PosicaoViewPort
        {
            get
            {
                return this.posicaoViewPort;
            }
            set
            {
                // Every assignment rebuilds the viewport, even when the value is the same.
                this.posicaoViewPort = value;
                this.ConfigurarViewPort();
            }
        }
        /// <summary>
        /// Flag que informa se a proporção da resolução de trabalho deve ser mantida no viewport.
        /// </summary>
        public bool ManterProporcao
        {
            get
            {
                return this.manterProporcao;
            }
            set
            {
                this.manterProporcao = value;
                this.ConfigurarViewPort();
            }
        }
        /// <summary>
        /// Matriz a ser usada nas chamadas do método Begin do SpriteBatch, de forma a atender à resolução nativa estabelecida ao criar a instância atual.
        /// </summary>
        public Matrix MatrizProjecao { get; private set; }
        /// <summary>
        /// Indica o estado corrente do sampler a ser utilizado na instanciação de novos SpriteBatch.
        /// </summary>
        public SamplerState SamplerState { get; private set; }
        /// <summary>
        /// Flag que indica se o sampler atual usado por esta instância é suavidade (LinearClamp) ou não (PointClamp).
        /// O setar o valor da propriedade, automaticamente, atualiza o sampler utilizado, atribuindo o sampler
        /// adequado para o novo valor.
        /// </summary>
        public bool AntiSerrilhamento
        {
            set
            {
                // The getter compares against the LinearClamp instance. Any other sampler
                // therefore reads as false.
                this.SamplerState = value ? SamplerState.LinearClamp : SamplerState.PointClamp;
            }
            get
            {
                return this.SamplerState == SamplerState.LinearClamp;
            }
        }
        /// <summary>
        /// Flag que informa se o jogo é executado em modo "tela cheia".
        /// </summary>
        public bool FullScreen
        {
            set
            {
                /// --> Se já está na configuração proposta, não há nada a ser feito.
                if (value == this.GraphicsDeviceManager.IsFullScreen)
                {
                    return;
                }

                this.GraphicsDeviceManager.IsFullScreen = value;

                /// --> Configura a resolução de acordo com a situação FullScreen ou não.
                if (this.GraphicsDeviceManager.IsFullScreen)
                {
                    /// --> Verificar se o dispositivo atende tal resolução.
                    DisplayModeCollection supportedDisplayModes = this.GraphicsDevice.Adapter.SupportedDisplayModes;
                    foreach (DisplayMode mode in supportedDisplayModes)
                    { 
                        if (mode.Format == SurfaceFormat.Color && mode.Width >= this.LarguraResolucaoNativa && mode.Height >= this.AlturaResolucaoNativa)
                        {
                            /// --> Está OK, continua a atribuição da resolução.
                            break;
                        }
                    }

                    // In full screen the back buffer takes the full-screen size. The native size
                    // only drives scaling.
                    this.GraphicsDeviceManager.PreferredBackBufferWidth = this.LarguraResolucaoFullScreen;
                    this.GraphicsDeviceManager.PreferredBackBufferHeight = this.AlturaResolucaoFullScreen;
                    this.GraphicsDeviceManager.ApplyChanges();
                }
                else
                {
                    this.GraphicsDeviceManager.PreferredBackBufferWidth = this.LarguraResolucaoNativa;
                    this.GraphicsDeviceManager.PreferredBackBufferHeight = this.AlturaResolucaoNativa;
                    this.GraphicsDeviceManager.ApplyChanges();
                }

                /// --> Configura a área de renderização.
                this.ConfigurarViewPort();

                // This is raised after the viewport and scale are rebuilt, so listeners see the
                // new values.
                this.OnAInvalidouGraphicsDevice();
            }
            get
            {
                return this.GraphicsDeviceManager.IsFullScreen;
            }
        }
        /// <summary>
        /// Indica se a aplicação deve trabalhar ou não com o VSync ativo.
        /// </summary>
        public bool VSync
        {
            set
            {
                // ApplyChanges runs on every assignment, even when the value is unchanged.
                this.GraphicsDeviceManager.SynchronizeWithVerticalRetrace = value;
                this.GraphicsDeviceManager.ApplyChanges();
            }
            get
            {
                return this.GraphicsDeviceManager.SynchronizeWithVerticalRetrace;
            }
        }
        /// <summary>
        /// Referência para o dispositivo gráfico.
        /// </summary>
        public GraphicsDevice GraphicsDevice
        {
            get
            {
                return this.GraphicsDeviceManager.GraphicsDevice;
            }
        }
        #endregion

        #region Construtores {...}
        
        public GerenciadorVideoJogo(
            Microsoft.Xna.Framework.Game game,
            int larguraResolucaoNativa,
            int alturaResolucaoNativa,
            bool manterProporcao,
            bool antiSerrilhamento,
            bool fullScreen,
            bool vSync,
            int larguraResolucaoFullScreen,
            int alturaResolucaoFullScreen
        )
        {
            // These are assigned to the fields and not through the properties. The property
            // setters call ConfigurarViewPort, which reads GraphicsDevice, and
            // GraphicsDeviceManager does not exist yet at this point.
            this.larguraResolucaoNativa = larguraResolucaoNativa;
            this.alturaResolucaoNativa = alturaResolucaoNativa;
            this.manterProporcao = manterProporcao;
            this.larguraResolucaoFullScreen = larguraResolucaoFullScreen;
            this.alturaResolucaoFullScreen = alturaResolucaoFullScreen;

            // This is safe before the device exists because it only picks a SamplerState instance.
            this.AntiSerrilhamento = antiSerrilhamento;

            this.GraphicsDeviceManager = new GraphicsDeviceManager(game)
            {
                PreferredBackBufferWidth = this.LarguraResolucaoNativa,
                PreferredBackBufferHeight = this.AlturaResolucaoNativa,
                SynchronizeWithVerticalRetrace = vSync,
                PreferredDepthStencilFormat = DepthFormat.Depth24Stencil8,
            };

            // This applies the preferred back buffer, which ConfigurarViewPort reads through
            // PresentationParameters.
            this.GraphicsDeviceManager.ApplyChanges();

            /// --> Inicializa o viewport.
            this.posicaoViewPort = PosicaoViewPort.TelaInteira;
            // The field was set above without triggering the property, so the viewport is
            // configured explicitly once here.
            this.ConfigurarViewPort();

            // Window resizes reconfigure the viewport from the new back buffer size.
            game.Window.ClientSizeChanged += this.WindowClientSizeChanged;

            // This is needed because the native size was written to the fields, which skipped
            // RecalcularMeioTela.
            this.RecalcularMeioTela();

            // This runs last, after the viewport and the resize handler exist. If the device is
            // already in the requested mode, the setter returns early and InvalidouGraphicsDevice
            // is not raised.
            this.FullScreen = fullScreen;
        }
        #endregion

        #region Métodos {...}

        /// <summary>
        /// Configura o GraphicsDevice->ViewPort na medida correta do que deve ser utilizado baseado nas configurações da tela.
        /// </summary>
        private void ConfigurarViewPort()
        {
            /// --> Atualiza as propriedades de escala e de proporção de aspecto.
            this.AtualizarProporcaoResolucaoPadrao();

            /// --> Cria um retângulo temporário que representa o tamanho da janela de renderização.
            this.GraphicsDevice.ScissorRectangle = new Rectangle(0, 0, this.GraphicsDevice.PresentationParameters.BackBufferWidth, this.GraphicsDevice.PresentationParameters.BackBufferHeight);
            // The rectangle starts as the whole back buffer. It is then fitted to the aspect ratio
            // and then split by PosicaoViewPort, in that order.
            Rectangle finalRectangle = new Rectangle()
            {
                X = 0,
                Y = 0,
                Width = this.GraphicsDevice.ScissorRectangle.Width,
                Height = this.GraphicsDevice.ScissorRectangle.Height
            };

            float proporcaoViewPort;
            float larguraFinal;
            float alturaFinal;

            if (this.ManterProporcao)
            {
                // This adds side bars or top and bottom bars. Example with native 320x240 (ratio
                // 1.333): a 1920x1080 buffer has ratio 1.778, so width = 1080*1.333 = 1440 and X =
                // (1920-1440)/2 = 240. A 1280x1024 buffer has ratio 1.25, so height = 1280/1.333 =
                // 960 and Y = (1024-960)/2 = 32.
                proporcaoViewPort = (float)finalRectangle.Width / (float)finalRectangle.Height;
                if (proporcaoViewPort > this.ProporcaoResolucaoPadrao)
                {
                    larguraFinal = finalRectangle.Height * this.ProporcaoResolucaoPadrao;
                    // Convert.ToInt32 rounds to nearest, with ties to even, instead of truncating.
                    finalRectangle.X = (finalRectangle.Width - Convert.ToInt32(larguraFinal)) / 2;
                    finalRectangle.Width = Convert.ToInt32(larguraFinal);
                }
                else
                {
                    alturaFinal = finalRectangle.Width / this.ProporcaoResolucaoPadrao;
                    finalRectangle.Y = (finalRectangle.Height - Convert.ToInt32(alturaFinal)) / 2;
                    finalRectangle.Height = Convert.ToInt32(alturaFinal);
                }
            }

            // The split applies to the fitted area, so offsets add to the bar offset. Integer
            // halving drops an odd pixel: a width of 1441 gives two halves of 720. TelaInteira has
            // no case and keeps the whole fitted rectangle.
            switch (this.PosicaoViewPort)
            {
                case PosicaoViewPort.Esquerda:
                    finalRectangle.Width = finalRectangle.Width / 2;
                    break;
                case PosicaoViewPort.Direita:
                    finalRectangle.Width = finalRectangle.Width / 2;
                    finalRectangle.X += finalRectangle.Width;
                    break;
                case PosicaoViewPort.Cima:
                    finalRectangle.Height = finalRectangle.Height / 2;
                    break;
                case PosicaoViewPort.Baixo:
                    finalRectangle.Height = finalRectangle.Height / 2;
                    finalRectangle.Y += finalRectangle.Height;
                    break;
                case PosicaoViewPort.SuperiorEsquerda:
                    finalRectangle.Width = finalRectangle.Width / 2;
                    finalRectangle.Height = finalRectangle.Height / 2;
                    break;
                case PosicaoViewPort.SuperiorDireita:
                    finalRectangle.Width = finalRectangle.Width / 2;
                    finalRectangle.Height = finalRectangle.Height / 2;
                    finalRectangle.X += finalRectangle.Width;
                    break;
                case PosicaoViewPort.InferiorEsquerda:
                    finalRectangle.Width = finalRectangle.Width / 2;
                    finalRectangle.Height = finalRectangle.Height / 2;
                    finalRectangle.Y += finalRectangle.Height;
                    break;
                case PosicaoViewPort.InferiorDireita:
                    finalRectangle.Width = finalRectangle.Width / 2;
                    finalRectangle.Height = finalRectangle.Height / 2;
                    finalRectangle.Y += finalRectangle.Height;
                    finalRectangle.X += finalRectangle.Width;
                    break;
            }

            // The ratio and scale below must be computed after this, because the scale reads
            // Viewport.TitleSafeArea.
            this.GraphicsDevice.Viewport = new Viewport(finalRectangle);
            this.GraphicsDeviceManager.ApplyChanges();

            // This reads the scissor rectangle, which is the whole back buffer.
            // ProporcaoResolucaoAtual is therefore the buffer's ratio, not the viewport's.
            this.AtualizarProporcaoResolucaoAtual();
            this.AtualizarEscalaAtual();

            // This is raised last, after EscalaAtual and MatrizProjecao are updated.
            this.OnAlterouViewPort();
        }
        /// <summary>
        /// Recalcula o tamanho da tela de acordo com a resolução atual.
        /// </summary>
        private void RecalcularMeioTela()
        {
            // This uses the native size, not the viewport. 320 wide gives (320-1)/2 = 159.5, the
            // midpoint of pixel indexes 0..319.
            this.CentroTela = new Vector2((this.LarguraResolucaoNativa - 1) / 2f, (this.AlturaResolucaoNativa - 1) / 2f);
        }
        /// <summary>
        /// Atualiza os parâmetros de composição da proporção da resolução padrão.
        /// </summary>
        private void AtualizarProporcaoResolucaoPadrao()
        {
            // This is float division, so a zero height yields Infinity, or NaN when both are zero,
            // instead of throwing.
            this.ProporcaoResolucaoPadrao = (float)this.LarguraResolucaoNativa / (float)this.AlturaResolucaoNativa;
        }
        /// <summary>
        /// Atualiza os parâmetros de composição da proporção da resolução atual.
        /// </summary>
        private void AtualizarProporcaoResolucaoAtual()
        {
            /// --> Atualiza relação entre as dimensões da tela.
            this.ProporcaoResolucaoAtual = (float)this.GraphicsDevice.ScissorRectangle.Width / (float)this.GraphicsDevice.ScissorRectangle.Height;
        }
        /// <summary>
        /// Atualiza os parâmetros de composição da escala atual.
        /// </summary>
        private void AtualizarEscalaAtual()
        {
            // Scale = title-safe size / native size. A 1440x1080 title-safe area with native
            // 320x240 gives 4.5 on both axes.
            this.EscalaAtual = new Vector2(
                (float)this.GraphicsDevice.Viewport.TitleSafeArea.Width / (float)this.LarguraResolucaoNativa,
                (float)this.GraphicsDevice.Viewport.TitleSafeArea.Height / (float)this.AlturaResolucaoNativa
            );
        }
        /// <summary>
        /// Atualiza os parâmetros de composição da matriz de projeção.
        /// </summary>
        private void AtualizarMatrizProjecao()
        {
            // Z stays 1 and there is no translation. The viewport itself positions the drawing.
            this.MatrizProjecao = Matrix.CreateScale(this.EscalaAtual.X, this.EscalaAtual.Y, 1);
        }
        #endregion

        #region Handlers de Evento {...}
        /// <summary>
        /// Handler que reconfigura o viewport quando a janela do jogo troca de tamanho.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        private void WindowClientSizeChanged(object sender, EventArgs e)
        {
            // The viewport is rebuilt before the invalidation event so listeners see the new area.
            this.ConfigurarViewPort();

            this.OnAInvalidouGraphicsDevice();
        }
        #endregion
    }
}
