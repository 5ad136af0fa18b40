/*
 * Runs a fight as a per-frame state machine. Update checks for a quit, advances the current
 * EstadoLuta phase, then updates collisions, stage, characters and HUD, except during Traf. Sparks
 * are updated in every phase. Phases run ExibindoRound, then Apresentacao (round 1 only) or
 * Anuncio, then Luta. After a hit comes Traf then Morrendo; on timeout comes CameraCentralizando
 * directly. Then Pose, which loops to ExibindoRound or ends in Triunfo. FramesEstado is zeroed on
 * each phase switch and incremented before the phase runs, so each phase's first frame sees 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.Engine;
using Zalvovo.Engine.Video;
using Zalvovo.Engine.ManuseioEntrada;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;
using Zalvovo.TrafMinimal.Telas.Hud;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Telas
{
    public class TelaLuta : Tela
    {
        public GerenciadorCamera GerenciadorCamera { get; private set; }
        public GerenciadorJogadores GerenciadorJogadores { get; private set; }

        public Personagem PersonagemUm { get; set; }
        public Personagem PersonagemDois { get; set; }
        public Cenario Cenario { get; set; }

        /// <summary>
        /// Round number and per-player win counts. Pose ends the match when either count reaches 2.
        /// </summary>
        public int RoundAtual { get; set; }
        public int VitoriasUm { get; set; }
        public int VitoriasDois { get; set; }

        /// <summary>
        /// Three draw layers of sparks. InserirSpark fills them, AtualizarSparks updates them and
        /// drops dead ones, and ReiniciarRound empties them.
        /// </summary>
        private readonly List<Spark> sparksTras = new List<Spark>();
        private readonly List<Spark> sparksFrente = new List<Spark>();
        private readonly List<Spark> sparksMeio = new List<Spark>();

        public List<Spark> SparksTras { get { return sparksTras; } }
        public List<Spark> SparksFrente { get { return sparksFrente; } }
        public List<Spark> SparksMeio { get { return sparksMeio; } }

        public const int TotalRounds = 2;

        /// <summary>
        /// Round length in frames: 99 × 60 = 5940.
        /// </summary>
        public const int DuracaoRound = 99 * 60;
        public int FramesRestantes { get; set; }
        /// <summary>
        /// Rounds up to whole seconds: 5940 frames give 99, 61 give 2, 1 gives 1, and 0 gives 0.
        /// </summary>
        public int TempoRestante { get { return (FramesRestantes + 59) / 60; } }

        private ProcessadorColisoes processadorColisoes;
        private GerenciadorTelas gerenciadorTelas;
        private GerenciadorJogadores gerenciadorJogadores;
        private DispositivoTeclado dispositivoTeclado;
        private RenderizadorTelaLuta renderizadorTelaLuta;
        private HudLuta hudLuta;
        private Camera camera;
        private AnuncioRound anuncioRound;
        private TocadorMusicas tocadorMusicas;

        /// <summary>
        /// Set the first time each character becomes controllable during Apresentacao; both must be
        /// true to leave that phase.
        /// </summary>
        private bool personagemUmTerminouApresentacao;
        private bool personagemDoisTerminouApresentacao;
        /// <summary>
        /// Pose guards. reiniciouRound stops the round restart from running twice, and
        /// mudouParaPoseDeVitoria stops the victory pose, win count and sound from being applied
        /// more than once.
        /// </summary>
        private bool reiniciouRound;
        private bool mudouParaPoseDeVitoria;

        public override string Id { get { return "TelaLuta"; } }
        public int FramesEstado { get; private set; }
        public EstadoLuta Estado { get; private set; }

        public bool EscurerTela { get; set; }

        /// <summary>
        /// Resolves shared systems and services. This must run before Configurar, which calls
        /// hudLuta.
        /// </summary>
        public override void Initialize()
        {
            GerenciadorJogadores = SystemsManager.Get<GerenciadorJogadores>();
            GerenciadorCamera = SystemsManager.Get<GerenciadorCamera>();
            hudLuta = Servicos.Get<HudLuta>();
            camera = Servicos.Get<Camera>();
            dispositivoTeclado = SystemsManager.Get<GerenciadorDispositivosEntrada>().DispositivoTeclado;
            gerenciadorTelas = SystemsManager.Get<GerenciadorTelas>();
            gerenciadorJogadores = SystemsManager.Get<GerenciadorJogadores>();
            anuncioRound = Servicos.Get<AnuncioRound>();
            tocadorMusicas = Servicos.Get<TocadorMusicas>();
            processadorColisoes = new ProcessadorColisoes(this);
            renderizadorTelaLuta = new RenderizadorTelaLuta();
        }

        /// <summary>
        /// Starts a match. It assigns player indices, resets wins, HUD and round to 1, and gives
        /// both characters 200 Gana. It then enters ExibindoRound with FramesEstado 0, so the next
        /// Update sees frame 1 and calls ReiniciarRound. ReiniciarRound does not touch Gana, so
        /// Gana carries over between rounds.
        /// </summary>
        public void Configurar(Personagem personagemUm, Personagem personagemDois, Cenario cenario)
        {
            personagemUm.IndiceJogador = IndiceJogador.Um;
            personagemDois.IndiceJogador = IndiceJogador.Dois;

            PersonagemUm = personagemUm;
            PersonagemDois = personagemDois;
            Cenario = cenario;

            VitoriasUm = 0;
            VitoriasDois = 0;

            hudLuta.Reiniciar();

            PersonagemUm.Gana = 200;
            PersonagemDois.Gana = 200;

            RoundAtual = 1;
            Estado = EstadoLuta.ExibindoRound;
            FramesEstado = 0;
        }

        /// <summary>
        /// Restores the starting layout for a round: camera over the stage middle at floor height,
        /// stage reset, both characters 120 units either side of the middle, full Vida, cleared
        /// flags and sparks, and the full clock. Example: width 1001 gives middle 500, so X 380 and
        /// 620. Round 1 starts the intro state; later rounds use IdEstadoGingando.
        /// </summary>
        private void ReiniciarRound()
        {
            var meio = (Cenario.Largura - 1) / 2f;

            camera.Configurar(Cenario.Largura, Cenario.Altura, true, 1f, new Vector2(meio, Cenario.AlturaChao));
            Cenario.ViradoParaDireita = true;
            Cenario.Posicao = Vector2.Zero;
            Cenario.Sprite.ControladorAnimacoes.TrocarAnimacao("1", false, 1);

            if (RoundAtual == 1)
            {
                PersonagemUm.ControladorEstados.TrocarEstado(PersonagemUm.IdEstadoApresentacao(this), 0);
                PersonagemDois.ControladorEstados.TrocarEstado(PersonagemDois.IdEstadoApresentacao(this), 0);
            }
            else
            {
                PersonagemUm.ControladorEstados.TrocarEstado(PersonagemUm.IdEstadoGingando(this), 0);
                PersonagemDois.ControladorEstados.TrocarEstado(PersonagemDois.IdEstadoGingando(this), 0);

            }

            PersonagemUm.ViradoParaDireita = true;
            PersonagemUm.Posicao = new Vector2(meio - 120, Cenario.AlturaChao);
            PersonagemUm.Desabilitado = false;
            PersonagemUm.EstaMorto = false;
            PersonagemUm.ConcluiuPoseVitoria = false;
            PersonagemUm.Vida = 100;


            PersonagemDois.ViradoParaDireita = false;
            PersonagemDois.Posicao = new Vector2(meio + 120, Cenario.AlturaChao);

            PersonagemDois.Desabilitado = false;
            PersonagemDois.EstaMorto = false;
            PersonagemDois.ConcluiuPoseVitoria = false;
            PersonagemDois.Vida = 100;

            // Clears the hit flags. Luta switches to Traf once either is true again.
            PersonagemUmFoiGolpeado = false;
            PersonagemDoisFoiGolpeado = false;
            personagemUmTerminouApresentacao = false;
            personagemDoisTerminouApresentacao = false;

            EscurerTela = false;
            FramesRestantes = DuracaoRound;

            SparksFrente.Clear();
            SparksTras.Clear();
            SparksMeio.Clear();

            // Camera targets are reset to both characters, undoing the single or empty targets set
            // in CameraCentralizando and Triunfo.
            GerenciadorCamera.AtribuirAlvos(PersonagemUm, PersonagemDois);
        }

        public override void Update(long frameJogo)
        {
            FramesEstado++;

            // Escape, or Baixo together with Select held by either player, returns to TelaSelecao
            // and skips the rest of the frame.
            if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.Escape)
                || (gerenciadorJogadores.JogadorUm.GerenciadorControleJogador.ControleJogador.ComandosEstaoPressionados(Comando.Baixo)
                    && gerenciadorJogadores.JogadorUm.GerenciadorControleJogador.ControleJogador.ComandosEstaoPressionados(Comando.Select))
                || (gerenciadorJogadores.JogadorDois.GerenciadorControleJogador.ControleJogador.ComandosEstaoPressionados(Comando.Baixo)
                    && gerenciadorJogadores.JogadorDois.GerenciadorControleJogador.ControleJogador.ComandosEstaoPressionados(Comando.Select)))
            {
                gerenciadorTelas.TrocarTela("TelaSelecao");
                return;
            }
            AtualizarEstado(frameJogo);

            // During Traf the fight is frozen: nothing here runs, and only sparks keep animating.
            // Otherwise attack collisions come first, wall collisions follow right after each
            // character's own update, and solid collisions between the two come last.
            if (Estado != EstadoLuta.Traf)
            {
                processadorColisoes.ProcessarColisoesAtaques(frameJogo);

                Cenario.Update(frameJogo);
                PersonagemUm.Update(frameJogo);
                processadorColisoes.ProcessarColisoesDeParedes(PersonagemUm);
                PersonagemDois.Update(frameJogo);
                processadorColisoes.ProcessarColisoesDeParedes(PersonagemDois);
                processadorColisoes.ProcessarColisoesSolidas();

                hudLuta.Update(frameJogo);
            }

            AtualizarSparks(frameJogo);
        }

        private void AtualizarEstado(long frameJogo)
        {
            switch (Estado)
            {
                case EstadoLuta.ExibindoRound:
                    ExibindoRound(frameJogo);
                    break;
                case EstadoLuta.Apresentacao:
                    Apresentacao();
                    break;
                case EstadoLuta.Anuncio:
                    Anuncio();
                    break;
                case EstadoLuta.Luta:
                    Luta();
                    break;
                case EstadoLuta.Traf:
                    Traf();
                    break;
                case EstadoLuta.Morrendo:
                    Morrendo();
                    break;
                case EstadoLuta.CameraCentralizando:
                    CameraCentralizando();
                    break;
                case EstadoLuta.Pose:
                    Pose(frameJogo);
                    break;
                case EstadoLuta.Triunfo:
                    Triunfo();
                    break;
            }
        }

        /// <summary>
        /// Frame 1 resets the round. On frame 2, round 1 disables both characters, which
        /// Apresentacao re-enables; later rounds only remove control. Once the banner has
        /// disappeared, round 1 goes to Apresentacao and later rounds go to Anuncio.
        /// </summary>
        private void ExibindoRound(long frameJogo)
        {
            anuncioRound.Update(frameJogo);

            if (FramesEstado == 1)
            {
                ReiniciarRound();
            }
            else if (FramesEstado == 2)
            {
                if (RoundAtual == 1)
                {
                    PersonagemUm.Desabilitado = true;
                    PersonagemDois.Desabilitado = true;
                }
                else
                {
                    PersonagemUm.EstaControlavel = false;
                    PersonagemDois.EstaControlavel = false;
                }
            }

            if (anuncioRound.Desapareceu)
            {
                Estado = RoundAtual == 1 ? EstadoLuta.Apresentacao : EstadoLuta.Anuncio;
                FramesEstado = 0;


            }
        }

        /// <summary>
        /// Frame 1 re-enables both characters so their intro states run. A character counts as done
        /// the first time its state makes it controllable, and control is taken back at once so it
        /// cannot act before Luta. The phase ends when both are done.
        /// </summary>
        private void Apresentacao()
        {

            if (FramesEstado == 1)
            {
                PersonagemUm.Desabilitado = false;
                PersonagemDois.Desabilitado = false;
            }

            if (PersonagemUm.EstaControlavel)
            {
                personagemUmTerminouApresentacao = true;
                PersonagemUm.EstaControlavel = false;
            }

            if (PersonagemDois.EstaControlavel)
            {
                personagemDoisTerminouApresentacao = true;
                PersonagemDois.EstaControlavel = false;
            }

            if (personagemUmTerminouApresentacao && personagemDoisTerminouApresentacao)
            {
                Estado = EstadoLuta.Anuncio;
                FramesEstado = 0;
            }
        }

        /// <summary>
        /// Fixed 60-frame lead-in: the "Duelen" sound plays on frame 7 and the fight starts on
        /// frame 60.
        /// </summary>
        private void Anuncio()
        {
            if (FramesEstado == 7)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Duelen").Play();
            }

            if (FramesEstado == 60)
            {
                Estado = EstadoLuta.Luta;
                FramesEstado = 0;
            }
        }

        /// <summary>
        /// Frame 1 hands control to both players. On every frame, including the first, a hit flag
        /// takes priority over the clock. The clock only ticks while neither flag is set.
        /// </summary>
        private void Luta()
        {
            if (FramesEstado == 1)
            {
                PersonagemUm.EstaControlavel = true;
                PersonagemDois.EstaControlavel = true;

                PersonagemUm.ControleDesativado = false;
                PersonagemDois.ControleDesativado = false;
            }

            if (PersonagemUmFoiGolpeado || PersonagemDoisFoiGolpeado)
            {
                Estado = EstadoLuta.Traf;
                FramesEstado = 0;
            }
            else if (--FramesRestantes <= 0)
            {
                // Fim do tempo: perde quem tem menos vida (os dois, se empatados).
                PersonagemUm.ControleDesativado = true;
                PersonagemDois.ControleDesativado = true;
                // With Vida 40 against 70, only PersonagemUm is marked. With 50 against 50, both
                // are, and Pose then treats the round as a draw.
                PersonagemUm.EstaMorto = PersonagemUm.Vida <= PersonagemDois.Vida;
                PersonagemDois.EstaMorto = PersonagemDois.Vida <= PersonagemUm.Vida;
                Estado = EstadoLuta.CameraCentralizando;
                FramesEstado = 0;
            }
        }

        /// <summary>
        /// Called on each Pose frame. It switches a character flagged EstaMorto that still has Vida
        /// above 0, is grounded and is controllable into its IdEstadoPerderTempo state. That
        /// matches the timeout loser; a knocked-out character at Vida 0 is left alone.
        /// </summary>
        private void PerderTempo(Personagem personagem)
        {
            if (personagem.EstaMorto && personagem.Vida > 0 && personagem.EstaNoChao && personagem.EstaControlavel)
            {
                personagem.ControladorEstados.TrocarEstado(personagem.IdEstadoPerderTempo(this), 0);
            }
        }

        /// <summary>
        /// A 60-frame freeze after a hit. Frame 1 disables both controllers. Frame 60 moves to
        /// Morrendo and plays the defeat line for each character at Vida 0. Update skips all fight
        /// updates during this phase.
        /// </summary>
        private void Traf()
        {
            if (FramesEstado == 1)
            {
                PersonagemUm.ControleDesativado = true;
                PersonagemDois.ControleDesativado = true;
            }

            if (FramesEstado == 60)
            {
                Estado = EstadoLuta.Morrendo;

                // Iniciar falas de derrota
                if (PersonagemUm.Vida == 0)
                {
                    PersonagemUm.ControladorFalas.ReproduzirFala(PersonagemUm.FalaDerrota());
                }

                if (PersonagemDois.Vida == 0)
                {
                    PersonagemDois.ControladorFalas.ReproduzirFala(PersonagemDois.FalaDerrota());
                }


                FramesEstado = 0;
            }
        }

        /// <summary>
        /// Public hit flags. Luta reads them to enter Traf, Morrendo uses them to decide whose
        /// EstaMorto to wait for, and ReiniciarRound clears them.
        /// </summary>
        public bool PersonagemUmFoiGolpeado { get; set; }
        public bool PersonagemDoisFoiGolpeado { get; set; }

        /// <summary>
        /// Waits until every character whose hit flag is set has EstaMorto, then moves to
        /// CameraCentralizando.
        /// </summary>
        private void Morrendo()
        {
            if (PersonagemUmFoiGolpeado && PersonagemDoisFoiGolpeado)
            {
                if (PersonagemUm.EstaMorto && PersonagemDois.EstaMorto)
                {
                    Estado = EstadoLuta.CameraCentralizando;
                    FramesEstado = 0;
                }
            }
            else if (PersonagemUmFoiGolpeado && !PersonagemDoisFoiGolpeado)
            {
                if (PersonagemUm.EstaMorto)
                {
                    Estado = EstadoLuta.CameraCentralizando;
                    FramesEstado = 0;
                }
            }
            else if (PersonagemDoisFoiGolpeado && !PersonagemUmFoiGolpeado)
            {
                if (PersonagemDois.EstaMorto)
                {
                    Estado = EstadoLuta.CameraCentralizando;
                    FramesEstado = 0;
                }
            }
        }

        /// <summary>
        /// On its first frame this picks the camera target: the midpoint of both characters when
        /// both lost, otherwise the survivor. 15 is the IrParaPosicaoFixa argument. The phase moves
        /// to Pose once IndoParaPosicaoFixa is false.
        /// </summary>
        private void CameraCentralizando()
        {
            if (FramesEstado == 1)
            {
                if (PersonagemUm.EstaMorto && PersonagemDois.EstaMorto)
                {
                    var max = Math.Max(PersonagemUm.Posicao.X, PersonagemDois.Posicao.X);
                    var min = Math.Min(PersonagemUm.Posicao.X, PersonagemDois.Posicao.X);

                    // Midpoint example: X 300 and 700 give max 700 and min 300, so 700 - 200 =
                    // 500.
                    var posicaoCentral = max - ((max - min) / 2);
                    GerenciadorCamera.AtribuirAlvos();
                    GerenciadorCamera.IrParaPosicaoFixa(new Vector2(posicaoCentral, Cenario.AlturaChao), 15);
                }
                else if (PersonagemUm.EstaMorto)
                {
                    GerenciadorCamera.AtribuirAlvos(PersonagemDois);
                    GerenciadorCamera.IrParaPosicaoFixa(PersonagemDois.Posicao, 15);
                }
                else if (PersonagemDois.EstaMorto)
                {
                    GerenciadorCamera.AtribuirAlvos(PersonagemUm);
                    GerenciadorCamera.IrParaPosicaoFixa(PersonagemUm.Posicao, 15);
                }
            }

            if (!GerenciadorCamera.IndoParaPosicaoFixa)
            {
                Estado = EstadoLuta.Pose;
                FramesEstado = 0;
            }
        }

        /// <summary>
        /// Round-end phase. Each frame it applies the timeout-loser check. A lone survivor gets the
        /// victory pose, a win and the Triunfo sound once they are grounded and controllable. The
        /// round ends when a victory pose finishes, or on frame 100 when both lost.
        /// </summary>
        private void Pose(long frameJogo)
        {
            anuncioRound.Update(frameJogo);

            if (FramesEstado == 1)
            {
                // Fresh guards for this Pose phase, set on its first frame.
                reiniciouRound = false;
                mudouParaPoseDeVitoria = false;
            }

            PerderTempo(PersonagemUm);
            PerderTempo(PersonagemDois);

            if (!mudouParaPoseDeVitoria)
            {
                if (PersonagemUm.EstaMorto && !PersonagemDois.EstaMorto && PersonagemDois.EstaNoChao && PersonagemDois.EstaControlavel)
                {
                    PersonagemDois.ControladorEstados.TrocarEstado(PersonagemDois.IdEstadoVitoria(this), 0);
                    VitoriasDois++;

                    mudouParaPoseDeVitoria = true;
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Triunfo").Play();
                }
                else if (!PersonagemUm.EstaMorto && PersonagemDois.EstaMorto && PersonagemUm.EstaNoChao && PersonagemUm.EstaControlavel)
                {
                    PersonagemUm.ControladorEstados.TrocarEstado(PersonagemUm.IdEstadoVitoria(this), 0);
                    VitoriasUm++;

                    mudouParaPoseDeVitoria = true;
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Triunfo").Play();
                }
            }

            // A double loss has no victory pose to wait for, so it waits exactly 100 frames
            // instead.
            if ((PersonagemUm.EstaMorto && PersonagemDois.EstaMorto && FramesEstado == 100) ||
                (PersonagemUm.ConcluiuPoseVitoria || PersonagemDois.ConcluiuPoseVitoria))
            {
                if (!reiniciouRound)
                {
                    // Two wins end the match. The return skips the banner check below, so Pose
                    // never falls back to ExibindoRound here.
                    if (VitoriasUm == 2 || VitoriasDois == 2)
                    {
                        Estado = EstadoLuta.Triunfo;
                        FramesEstado = 0;
                        return;
                    }
                    else
                    {
                        anuncioRound.Reiniciar();
                        reiniciouRound = true;

                        // RoundAtual advances only when exactly one character lost; a draw replays
                        // the same round number.
                        if ((PersonagemUm.EstaMorto && !PersonagemDois.EstaMorto) || PersonagemDois.EstaMorto && !PersonagemUm.EstaMorto)
                        {
                            RoundAtual++;
                        }
                    }
                }
            }

            // Returns to ExibindoRound once the restarted banner is neither Desapareceu nor
            // Surgindo.
            if (!anuncioRound.Desapareceu && !anuncioRound.Surgindo)
            {
                Estado = EstadoLuta.ExibindoRound;
                FramesEstado = 0;
            }
        }

        /// <summary>
        /// Frame 1 frees the camera from both characters, sends it to Y 0 at its current X and
        /// starts music. Frame 155 credits the match to player one if VitoriasUm is 2, otherwise to
        /// player two, and returns to TelaSelecao.
        /// </summary>
        private void Triunfo()
        {
            if (FramesEstado == 1)
            {
                GerenciadorCamera.AtribuirAlvos();
                GerenciadorCamera.IrParaPosicaoFixa(new Vector2(camera.Posicao.X, 0), 30);
                tocadorMusicas.Tocar(0, 0.75f);
            }

            if (FramesEstado == 155)
            {
                if (VitoriasUm == 2)
                {
                    GerenciadorJogadores.JogadorUm.TotalVitorias++;
                }
                else
                {
                    GerenciadorJogadores.JogadorDois.TotalVitorias++;
                }

                gerenciadorTelas.TrocarTela("TelaSelecao");
            }
        }

        /// <summary>
        /// Defaults to the Frente layer. A value outside the three cases adds nothing.
        /// </summary>
        public void InserirSpark(Spark spark, PosicaoNaCamada posicaoNaCamada = PosicaoNaCamada.Frente)
        {
            switch (posicaoNaCamada)
            {
                case PosicaoNaCamada.Frente:
                    SparksFrente.Add(spark);
                    break;

                case PosicaoNaCamada.Tras:
                    SparksTras.Add(spark);
                    break;

                case PosicaoNaCamada.Meio:
                    SparksMeio.Add(spark);
                    break;
            }
        }

        /// <summary>
        /// Each layer is walked backwards so RemoveAt never shifts sparks not yet visited. A spark
        /// is updated before its EstaVivo check, so it is removed in the same frame it dies.
        /// </summary>
        private void AtualizarSparks(long frameJogo)
        {
            for (var indice = SparksFrente.Count - 1; indice >= 0; indice--)
            {
                SparksFrente[indice].Update(frameJogo);
                if (!SparksFrente[indice].EstaVivo)
                {
                    SparksFrente.RemoveAt(indice);
                }
            }

            for (var indice = SparksTras.Count - 1; indice >= 0; indice--)
            {
                SparksTras[indice].Update(frameJogo);
                if (!SparksTras[indice].EstaVivo)
                {
                    SparksTras.RemoveAt(indice);
                }
            }

            for (var indice = SparksMeio.Count - 1; indice >= 0; indice--)
            {
                SparksMeio[indice].Update(frameJogo);
                if (!SparksMeio[indice].EstaVivo)
                {
                    SparksMeio.RemoveAt(indice);
                }
            }
        }

        public override void Draw(long frameJogo)
        {
            renderizadorTelaLuta.Draw();
        }

        /// <summary>
        /// Returns PersonagemDois for player Um and PersonagemUm for any other index.
        /// </summary>
        public Personagem AdversarioDe(Personagem personagem)
        {
            return personagem.IndiceJogador == IndiceJogador.Um ? PersonagemDois : PersonagemUm;
        }
    }
}
