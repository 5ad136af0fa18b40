/*
 * Runs the character select screen in two phases. Until both selectors confirm, it updates them,
 * draws the background and win counters, and lets Escape return to the title screen. Once both
 * confirm, it builds the two characters, picks one of three stages with its music at random,
 * configures the fight screen and applies the chosen palettes, then plays the round announcement
 * and switches to TelaLuta when the announcement stops surfacing. Reiniciar clears the
 * confirmations and the phase flag and plays a spoken prompt.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;
using Zalvovo.Engine.Recursos;
using Zalvovo.Engine.Video;
using Zalvovo.TrafMinimal.Cenarios;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Telas.Hud;

namespace Zalvovo.TrafMinimal.Telas
{
    public class TelaSelecao : Tela
    {
        private GerenciadorJogadores gerenciadorJogadores;

        private GerenciadorTelas gerenciadorTelas;

        private SpriteBatch spriteBatch;

        private GerenciadorVideoJogo gerenciadorVideoJogo;

        private Renderizador2D renderizador2D;

        private AnuncioRound anuncioRound;

        private GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada;

        private TocadorMusicas tocadorMusicas;

        private Random random;

        public SelecaoPersonagem SelecaoPersonagemEsquerda { get; private set; }

        public SelecaoPersonagem SelecaoPersonagemDireita { get; private set; }

        private ContadorVitorias contadorVitoriasEsquerda;
        private ContadorVitorias contadorVitoriasDireita;

        private readonly Color corFundo = new Color(255, 255, 255);
        private SpriteEstatico spriteFundo;

        public override string Id
        {
            get { return "TelaSelecao"; }
        }

        public override void Initialize()
        {
            gerenciadorJogadores = SystemsManager.Get<GerenciadorJogadores>();
            gerenciadorTelas = SystemsManager.Get<GerenciadorTelas>();

            spriteBatch = Servicos.Get<SpriteBatch>();
            gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
            gerenciadorDispositivosEntrada = SystemsManager.Get<GerenciadorDispositivosEntrada>();

            renderizador2D = Servicos.Get<Renderizador2D>();
            anuncioRound = Servicos.Get<AnuncioRound>();
            tocadorMusicas = Servicos.Get<TocadorMusicas>();
            random = Servicos.Get<Random>();

            spriteFundo = new SpriteEstatico("Interface", "1", "145");
            // Centres the background on the screen: with a centre of (320, 240) and a 200 by 100
            // cell the position is (220.5, 190.5); the extra 0.5 offsets by half a pixel.
            spriteFundo.Posicao = new Vector2(gerenciadorVideoJogo.CentroTela.X - spriteFundo.Celula.Superficie.Width / 2f + 0.5f, gerenciadorVideoJogo.CentroTela.Y - spriteFundo.Celula.Superficie.Height / 2f + 0.5f);

            // The left selector starts on character index 1 and the right on index 2.
            SelecaoPersonagemEsquerda = new SelecaoPersonagem(true) { IndicePersonagemSelecionado = 1 };
            SelecaoPersonagemDireita = new SelecaoPersonagem(false) { IndicePersonagemSelecionado = 2 };

            contadorVitoriasEsquerda = new ContadorVitorias(true);
            contadorVitoriasDireita = new ContadorVitorias(false);
        }

        public override void Reiniciar()
        {
            //Estes devem ser False ao iniciar a TelaLuta!
            SelecaoPersonagemEsquerda.Selecionado = false;
            SelecaoPersonagemDireita.Selecionado = false;

            personagensSelecionados = false;

            // The longer welcome line plays only when neither player has a win yet; any earlier
            // win by either player picks the shorter prompt.
            if (gerenciadorJogadores.JogadorUm.TotalVitorias == 0
                && gerenciadorJogadores.JogadorDois.TotalVitorias == 0)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Seja bem vindo escolha seu convidado").Play();
            }
            else
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Escolha seu convidado").Play();
            }

        }

        /// <summary>
        /// False while players choose; true once both have confirmed and the fight is configured,
        /// switching Update and Draw to the announcement phase.
        /// </summary>
        private bool personagensSelecionados;

        public override void Update(long frameJogo)
        {
            if (personagensSelecionados)
            {
                anuncioRound.Update(frameJogo);

                if (!anuncioRound.Surgindo)
                {
                    gerenciadorTelas.TrocarTela("TelaLuta");
                    // The manager's Update is called in this same frame right after TrocarTela,
                    // rather than waiting for the next frame.
                    gerenciadorTelas.Update(frameJogo);
                }
            }
            else
            {
                if (gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaFoiPressionadaAgora(Keys.Escape))
                {
                    gerenciadorTelas.TrocarTela("TelaTitulo");
                    // Returns at once so the selectors are not updated on the frame the screen is
                    // left.
                    return;
                }

                if (SelecaoPersonagemEsquerda.Selecionado && SelecaoPersonagemDireita.Selecionado)
                {
                    var telaLuta = Servicos.Get<TelaLuta>();
                    Personagem personagemEsquerda = FabricaPersonagens.PersonagemPorIndice(SelecaoPersonagemEsquerda.IndicePersonagemSelecionado);
                    Personagem personagemDireita = FabricaPersonagens.PersonagemPorIndice(SelecaoPersonagemDireita.IndicePersonagemSelecionado);
                    Cenario cenario = null;
                    int indiceTrackMusica = 0;
                    // Next(3) yields 0, 1 or 2, so each stage is picked about a third of the time;
                    // e.g. 1 gives Estacionamento with music track 1.
                    switch (random.Next(3))
                    {
                        case 0:
                            cenario = new Coreto();
                            indiceTrackMusica = 2;
                            break;
                        case 1:
                            cenario = new Estacionamento();
                            indiceTrackMusica = 1;
                            break;
                        case 2:
                            cenario = new Boate();
                            indiceTrackMusica = 3;
                            break;
                    }
                    telaLuta.Configurar(personagemEsquerda, personagemDireita, cenario);
                    // Palettes are set through telaLuta's characters after Configurar has been
                    // given the new ones, using each selector's chosen palette index.
                    telaLuta.PersonagemUm.Sprite.ControladorPaletas.IndiceAtual = SelecaoPersonagemEsquerda.IndicePaletaSelecionada;
                    telaLuta.PersonagemDois.Sprite.ControladorPaletas.IndiceAtual = SelecaoPersonagemDireita.IndicePaletaSelecionada;
                    anuncioRound.Reiniciar();
                    // From the next frame, Update only advances the announcement; the selectors
                    // stop receiving input.
                    personagensSelecionados = true;
                    tocadorMusicas.Tocar(indiceTrackMusica, 1, true);
                }
                else
                {
                    // Only reached while at least one side has not confirmed, so a confirmed side
                    // keeps being updated until the other confirms.
                    SelecaoPersonagemDireita.Update(frameJogo, true);
                    SelecaoPersonagemEsquerda.Update(frameJogo, true);
                }
            }
        }

        public override void Draw(long frameJogo)
        {
            // One batch with default blend and sampler draws the background layer of either phase.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, gerenciadorVideoJogo.MatrizProjecao);

            if (!personagensSelecionados)
            {
                spriteFundo.Draw();
                contadorVitoriasEsquerda.Draw();
                contadorVitoriasDireita.Draw();
            }
            else
            {
                // During the announcement the whole native resolution is filled with corFundo,
                // white, instead of the background sprite.
                renderizador2D.DesenharRetangulo(new Rectangle(0, 0, gerenciadorVideoJogo.LarguraResolucaoNativa, gerenciadorVideoJogo.AlturaResolucaoNativa), corFundo, true);
            }

            spriteBatch.End();

            // Selectors and the announcement draw after End, outside this batch, so they sit above
            // the background.
            if (!personagensSelecionados)
            {
                SelecaoPersonagemEsquerda.Draw(frameJogo);
                SelecaoPersonagemDireita.Draw(frameJogo);
            }
            else
            {
                anuncioRound.Draw();
            }
        }
    }
}
