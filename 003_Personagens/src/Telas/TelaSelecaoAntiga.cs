/*
 * Runs the character selection screen in two phases. During selection it updates two
 * SelecaoPersonagemAntigo instances and two ConfiguradorControleJogador, letting only one
 * configurator edit at a time, and returns to the title on Escape. Once both sides confirm, it
 * sets up TelaLuta with the chosen characters, palettes and a random stage, then plays the round
 * announcement. When the announcement ends it switches to TelaLuta. Initialize builds every part
 * once; Reiniciar clears the confirmations and the phase flag each time the screen is entered.
 */
namespace Zalvovo.TrafMinimal.Telas
{
    using System;
    using Engine;
    using Engine.Video;
    using Engine.ManuseioEntrada.Dispositivos;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Zalvovo.Ecs;
    using Zalvovo.TrafMinimal.Som;

    /// <summary>
    /// Tela de seleção do jogo.
    /// </summary>
    public class TelaSelecaoAntiga : Tela
    {
        #region Propriedades

        private GerenciadorJogadores gerenciadorJogadores;

        private GerenciadorTelas gerenciadorTelas;

        private SpriteBatch spriteBatch;

        private GerenciadorVideoJogo gerenciadorVideoJogo;

        private Renderizador2D renderizador2D;

        private Hud.AnuncioRound anuncioRound;

        private GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada;

        private TocadorMusicas tocadorMusicas;

        private Random random;

        private ConfiguradorControleJogador configuradorControleJogadorEsquerda;

        private ConfiguradorControleJogador configuradorControleJogadorDireita;

        private ContadorVitoriasAntigo contadorVitoriasEsquerda;

        private ContadorVitoriasAntigo contadorVitoriasDireita;

        private SpriteEstatico spriteLogo;

        /// <summary>
        /// False while choosing, true during the announcement; Update and Draw branch on it. Set
        /// when both sides confirm, cleared in Reiniciar.
        /// </summary>
        private bool personagensSelecionados;

        private readonly Color corFundo = new Color(208, 214, 131);

        /// <summary>
        /// Identificador da tela.
        /// </summary>
        public override string Id
        {
            get { return "TelaSelecaoAntiga"; }
        }

        /// <summary>
        /// Seleção do personagem da esquerda.
        /// </summary>
        public SelecaoPersonagemAntigo SelecaoPersonagemEsquerda { get; private set; }

        /// <summary>
        /// Seleção do personagem da direita.
        /// </summary>
        public SelecaoPersonagemAntigo SelecaoPersonagemDireita { get; private set; }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Método chamado quando o programa está sendo inicializado.
        /// </summary>
        public override void Initialize()
        {
            this.gerenciadorJogadores = SystemsManager.Get<GerenciadorJogadores>();
            this.gerenciadorTelas = SystemsManager.Get<GerenciadorTelas>();
            this.spriteBatch = Servicos.Get<SpriteBatch>();
            this.gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            this.gerenciadorDispositivosEntrada = SystemsManager.Get<GerenciadorDispositivosEntrada>();
            this.renderizador2D = Servicos.Get<Renderizador2D>();
            this.anuncioRound = Servicos.Get<Hud.AnuncioRound>();
            this.tocadorMusicas = Servicos.Get<TocadorMusicas>();
            this.random = Servicos.Get<Random>();
            this.spriteLogo = new SpriteEstatico("Interface", "1", "134");
            this.spriteLogo.PosicaoOrigem = PosicaoOrigem.TopoCentro;
            this.spriteLogo.Posicao = new Vector2(this.gerenciadorVideoJogo.CentroTela.X, 12);
            this.configuradorControleJogadorEsquerda = new ConfiguradorControleJogador(true);
            this.configuradorControleJogadorDireita = new ConfiguradorControleJogador(false);
            this.SelecaoPersonagemEsquerda = new SelecaoPersonagemAntigo(true);
            this.SelecaoPersonagemDireita = new SelecaoPersonagemAntigo(false);
            // The right side starts at index 1, so the two sides begin on different characters.
            this.SelecaoPersonagemDireita.IndicePersonagemSelecionado = 1;
            this.contadorVitoriasEsquerda = new ContadorVitoriasAntigo(true);
            this.contadorVitoriasDireita = new ContadorVitoriasAntigo(false);
        }

        /// <summary>
        /// Método chamado quando todas as telas que fazem parte da troca estão prontas pra começar e a primeira delas está terminando.
        /// </summary>
        public override void Reiniciar()
        {
            this.configuradorControleJogadorEsquerda.Editando = false;
            this.configuradorControleJogadorDireita.Editando = false;
            this.SelecaoPersonagemEsquerda.Selecionado = false;
            this.SelecaoPersonagemDireita.Selecionado = false;
            this.personagensSelecionados = false;

            // The long greeting plays only before any win is recorded, i.e. both players at zero;
            // otherwise the shorter prompt plays.
            if (this.gerenciadorJogadores.JogadorUm.TotalVitorias == 0
                && this.gerenciadorJogadores.JogadorDois.TotalVitorias == 0)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Seja bem vindo escolha seu convidado").Play();
            }
            else
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Escolha seu convidado").Play();
            }
        }

        /// <summary>
        /// Update da tela, atualizando a lógica da tela.
        /// </summary>
        /// <param name="frameJogo">Frame atual do jogo.</param>
        public override void Update(long frameJogo)
        {
            // Announcement phase: when anuncioRound stops Surgindo, the switch to TelaLuta happens
            // and the manager is updated in the same frame, so no frame passes on this screen.
            if (this.personagensSelecionados)
            {
                this.anuncioRound.Update(frameJogo);

                if (!this.anuncioRound.Surgindo)
                {
                    this.gerenciadorTelas.TrocarTela("TelaLuta");
                    this.gerenciadorTelas.Update(frameJogo);
                }
            }
            else
            {
                if (this.gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaFoiPressionadaAgora(Keys.Escape))
                {
                    this.gerenciadorTelas.TrocarTela("TelaTitulo");
                    // Returning skips the selection update for the frame in which the screen is
                    // leaving.
                    return;
                }

                if (this.SelecaoPersonagemEsquerda.Selecionado && this.SelecaoPersonagemDireita.Selecionado)
                {
                    TelaLuta telaLuta = Servicos.Get<TelaLuta>();

                    Personagem personagemUm = FabricaPersonagens.PersonagemPorIndice(this.SelecaoPersonagemEsquerda.IndicePersonagemSelecionado);
                    Personagem personagemDois = FabricaPersonagens.PersonagemPorIndice(this.SelecaoPersonagemDireita.IndicePersonagemSelecionado);

                    Cenario cenario = null;
                    int indiceMusica = 0;

                    // Next(2) yields 0 or 1, choosing a stage and music index together: 0 gives
                    // Coreto with music 2, 1 gives Estacionamento with music 1.
                    switch (random.Next(2))
                    {
                        case 0:
                            {
                                cenario = new Cenarios.Coreto();
                                indiceMusica = 2;
                                break;
                            }
                        case 1:
                            {
                                cenario = new Cenarios.Estacionamento();
                                indiceMusica = 1;
                                break;
                            }
                    }

                    telaLuta.Configurar(personagemUm, personagemDois, cenario);
                    // The palettes are copied only after Configurar, which is where the fighters
                    // the indices are written to come from.
                    telaLuta.PersonagemUm.Sprite.ControladorPaletas.IndiceAtual = this.SelecaoPersonagemEsquerda.IndicePaletaSelecionada;
                    telaLuta.PersonagemDois.Sprite.ControladorPaletas.IndiceAtual = this.SelecaoPersonagemDireita.IndicePaletaSelecionada;
                    // The announcement is reset before the flag flips, so the next Update starts
                    // it from the beginning.
                    this.anuncioRound.Reiniciar();
                    this.personagensSelecionados = true;

                    this.tocadorMusicas.Tocar(indiceMusica, 1, true);
                }
                else
                {
                    // Editing is exclusive: while one configurator edits, the other loses
                    // PodeEditar. The right is checked first; with neither editing, both may edit
                    // again.
                    if (this.configuradorControleJogadorDireita.Editando)
                    {
                        this.configuradorControleJogadorEsquerda.PodeEditar = false;
                    }
                    else if (this.configuradorControleJogadorEsquerda.Editando)
                    {
                        this.configuradorControleJogadorDireita.PodeEditar = false;
                    }
                    else
                    {
                        this.configuradorControleJogadorEsquerda.PodeEditar = true;
                        this.configuradorControleJogadorDireita.PodeEditar = true;
                    }

                    // A selection takes input only while its configurator is not editing, so
                    // configuring keys does not also move the cursor.
                    this.SelecaoPersonagemDireita.Update(frameJogo, !this.configuradorControleJogadorDireita.Editando);
                    this.SelecaoPersonagemEsquerda.Update(frameJogo, !this.configuradorControleJogadorEsquerda.Editando);

                    // A configurator keeps updating only until its side confirms.
                    if (!this.SelecaoPersonagemEsquerda.Selecionado)
                    {
                        this.configuradorControleJogadorEsquerda.Update(frameJogo);
                    }

                    if (!this.SelecaoPersonagemDireita.Selecionado)
                    {
                        this.configuradorControleJogadorDireita.Update(frameJogo);
                    }
                }
            }
        }

        /// <summary>
        /// Draw da tela, desenhando na tela.
        /// </summary>
        /// <param name="frameJogo">Frame atual do jogo.</param>
        public override void Draw(long frameJogo)
        {
            // Background, logo, configurators and counters share one batch; the counters draw into
            // it without opening their own.
            this.spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, this.gerenciadorVideoJogo.MatrizProjecao);
            this.renderizador2D.DesenharRetangulo(new Rectangle(0, 0, this.gerenciadorVideoJogo.LarguraResolucaoNativa, this.gerenciadorVideoJogo.AlturaResolucaoNativa), this.corFundo, true);

            if (!this.personagensSelecionados)
            {
                this.spriteLogo.Draw();
                this.configuradorControleJogadorEsquerda.Draw(frameJogo);
                this.configuradorControleJogadorDireita.Draw(frameJogo);
                this.contadorVitoriasEsquerda.Draw();
                this.contadorVitoriasDireita.Draw();
            }

            this.spriteBatch.End();

            // The selections are drawn outside the first batch, after End. In the announcement
            // phase only anuncioRound is drawn over the background.
            if (!this.personagensSelecionados)
            {
                this.SelecaoPersonagemEsquerda.Draw(frameJogo);
                this.SelecaoPersonagemDireita.Draw(frameJogo);
            }
            else
            {
                this.anuncioRound.Draw();
            }
        }

        #endregion
    }
}
