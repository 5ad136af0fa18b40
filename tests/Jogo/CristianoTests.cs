/*
 * Runs Cristiano's actions in a live fight against Lucy and checks that each one reaches its
 * state, and that each attack lowers Lucy's health. Executa places both fighters, puts Cristiano
 * in the action's start state, types the key sequence through xdotool, and waits for the expected
 * state to appear. A static Observador game component records the states, and it also keeps Lucy
 * attacking when a defence is being tested. Luta adds the component and Dispose removes it after
 * each test. The facts collect failures across all actions, write them to the test output, and
 * assert that the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;
using Xunit.Abstractions;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias;
using Zalvovo.TrafMinimal;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.Tests.Jogo
{
    /// <summary>Cristiano (jogador um) contra Lucy: cada ação pela sua sequência de teclas, cada golpe acertando.</summary>
    [Collection(ColecaoJogo.Nome)]
    public class CristianoTests : IDisposable
    {
        /// <summary>
        /// Receives the joined failure list before each final assertion, so every failing action is
        /// shown and not only the first.
        /// </summary>
        private readonly ITestOutputHelper saida;

        public CristianoTests(ITestOutputHelper saida)
        {
            this.saida = saida;
        }

        // Estado de partida (e frames já corridos nele) das ações que não partem de Gingando.
        private static readonly Dictionary<string, Tuple<string, int>> Partidas = new Dictionary<string, Tuple<string, int>>
        {
            { "ContraAtacar", Tuple.Create("DefenderEmPeCiclo", 0) },
            { "EscaparAgarrao", Tuple.Create("AgarraoLeva", 0) },
            { "LevantarTrafFrente", Tuple.Create("DanoCaindo", 28) },
            { "LevantarTrafTras", Tuple.Create("DanoCaindo", 28) },
            { "Especial2EmPeAtaque", Tuple.Create("Especial2EmPe", 30) },
            { "ImpulsoVoo", Tuple.Create("Voando", 0) },
            { "InterromperAbaixar", Tuple.Create("Abaixando", 0) },
            { "LevantarAbaixado", Tuple.Create("Abaixado", 0) },
            { "InterromperLevantar", Tuple.Create("LevantandoAbaixado", 0) },
            { "PararAndarFrente", Tuple.Create("AndandoFrente", 0) },
            { "PararAndarTras", Tuple.Create("AndandoTras", 0) },
            { "PararCorrer", Tuple.Create("CorrendoFrente", 0) },
            { "DefenderAbaixadoCiclo", Tuple.Create("DefenderEmPeCiclo", 0) },
            { "DefenderAbaixadoInterromper", Tuple.Create("DefenderAbaixadoInicio", 0) },
            { "DefenderEmPeCiclo", Tuple.Create("DefenderEmPeFim", 0) },
            { "DefenderEmPeInterromper", Tuple.Create("DefenderEmPeInicio", 0) },
            { "DefenderNoArCiclo", Tuple.Create("DefenderNoArFim", 0) },
            { "DefenderNoArInterromper", Tuple.Create("DefenderNoArInicio", 0) },
            { "Recuperar", Tuple.Create("Dano02", 0) },
        };

        /// <summary>
        /// For these start states Executa sets EstaNoChao to false and raises Cristiano above the
        /// floor: 8 units for Dano02 and 150 for the others.
        /// </summary>
        private static readonly string[] NoAr = { "Voando", "DefenderNoArFim", "DefenderNoArInicio", "Dano02" };

        // Guarda os estados por que o jogador um passou (por frame) e mantém Lucy atacando de longe quando pedido.
        private class Observador : GameComponent
        {
            /// <summary>
            /// State ids seen since Executa last cleared it; being a set, it keeps neither order
            /// nor repeats.
            /// </summary>
            public readonly HashSet<string> Vistos = new HashSet<string>();
            /// <summary>
            /// While true, each Update puts Lucy back into TrafEmPe whenever her state is not an
            /// attack, so a defence always has a blow to meet.
            /// </summary>
            public bool AdversarioAtacando;
            public string Golpe;
            /// <summary>
            /// Lucy's Vida on the first frame the Golpe state is seen, so a hit is judged against
            /// the health at the start of the attack.
            /// </summary>
            public int VidaAoComecarGolpe;

            public Observador(Game jogo) : base(jogo) { }

            public override void Update(GameTime gameTime)
            {
                TelaLuta luta = Servicos.Get<TelaLuta>();
                // Runs every game frame and does nothing until player one and its current state
                // exist.
                if (luta.PersonagemUm == null || luta.PersonagemUm.ControladorEstados.EstadoAtual == null) return;
                string id = luta.PersonagemUm.ControladorEstados.EstadoAtual.Id;
                // The check comes before Vistos.Add, so only the first frame of the expected state
                // captures the health.
                if (id == Golpe && !Vistos.Contains(id)) VidaAoComecarGolpe = luta.PersonagemDois.Vida;
                Vistos.Add(id);
                if (AdversarioAtacando && !((EstadoPersonagem)luta.PersonagemDois.ControladorEstados.EstadoAtual).DeAtaque)
                    luta.PersonagemDois.ControladorEstados.TrocarEstado("TrafEmPe");
            }
        }

        /// <summary>
        /// Static so the static helpers can reach it; Luta adds a component only while this is
        /// null, and Dispose sets it back to null for the next test.
        /// </summary>
        private static Observador observador;

        private static TelaLuta Luta()
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(3, 1);
            JogoEmTeste.Executar(j =>
            {
                if (observador == null) j.Components.Add(observador = new Observador(j));
            });
            return luta;
        }

        public void Dispose()
        {
            // xUnit disposes each test instance after its test, so every test starts without a
            // leftover component.
            JogoEmTeste.Executar(j => j.Components.Remove(observador));
            observador = null;
        }

        /// <summary>
        /// Uses the Partidas table first; otherwise any id ending in NoAr, starting with
        /// PuloParede, or equal to IniciarVoo starts from PulandoRetoAlto, and the rest from
        /// Gingando. For example, "TrafNoAr" gives PulandoRetoAlto and "ContraAtacar" gives
        /// DefenderEmPeCiclo.
        /// </summary>
        private static string Partida(Acao acao)
        {
            return Partidas.ContainsKey(acao.Id) ? Partidas[acao.Id].Item1
                : acao.Id.EndsWith("NoAr") || acao.Id.StartsWith("PuloParede") || acao.Id == "IniciarVoo" ? "PulandoRetoAlto" : "Gingando";
        }

        // Põe Cristiano no estado de partida (com Lucy em pé à distância dada), digita a sequência e diz se chegou ao estado.
        private static bool Executa(TelaLuta luta, Acao acao, string estadoEsperado, float distancia)
        {
            Personagem cris = luta.PersonagemUm, lucy = luta.PersonagemDois;
            string partida = Partida(acao);
            // All setup runs in one call on the game thread, and it returns Cristiano's facing,
            // which decides how Frente and Tras map to keys.
            bool direita = JogoEmTeste.Executar(j =>
            {
                Cenario cenario = luta.Cenario;
                // Wall jumps start at the matching wall; every other action starts at the midpoint
                // between the walls.
                float x = acao.Id == "PuloParedeDaDireita" ? cenario.XParedeDireita
                    : acao.Id == "PuloParedeDaEsquerda" ? cenario.XParedeEsquerda : (cenario.XParedeDireita + cenario.XParedeEsquerda) / 2;
                observador.AdversarioAtacando = acao.Id.StartsWith("Defender") || acao.Id == "ContraAtacar";
                lucy.ControladorEstados.TrocarEstado(observador.AdversarioAtacando ? "TrafEmPe" : "Gingando");
                bool atras = acao.Id == "LevantarTrafTras"; // vira-se e ataca quem está às suas costas
                // Lucy goes distancia to the left at the right wall or for LevantarTrafTras, and
                // to the right otherwise; with a midpoint of 500 and a distance of 250 she stands
                // at 750.
                lucy.Posicao = new Vector2(x + (acao.Id == "PuloParedeDaDireita" || atras ? -distancia : distancia), cenario.AlturaChao);
                lucy.Vida = 100;
                cris.Gana = 300;
                // Clears motion left over from the previous action so it does not carry into the
                // new start.
                cris.Velocidade = Vector2.Zero;
                cris.Aceleracao = Vector2.Zero;
                cris.EstaNoChao = !NoAr.Contains(partida);
                cris.Posicao = new Vector2(x, cenario.AlturaChao - (cris.EstaNoChao ? 0 : partida == "Dano02" ? 8 : 150));
                // Faces Lucy, flipped for LevantarTrafTras: with Lucy at x-250, (false) != true
                // gives true, so he faces right with Lucy behind him.
                cris.ViradoParaDireita = (lucy.Posicao.X > x) != atras;
                // Starts the state at the table's frame count, otherwise at 8 for PulandoRetoAlto
                // and at 0 for the rest; LevantarTrafFrente, for example, begins 28 frames into
                // DanoCaindo.
                cris.ControladorEstados.TrocarEstado(partida, Partidas.ContainsKey(acao.Id) ? Partidas[acao.Id].Item2 : 8 * (partida == "PulandoRetoAlto" ? 1 : 0));
                if (partida == "Dano02") cris.AplicarFisica(0, 0, 0, 0, 0, 0.5f); // caindo, a um instante do chão
                if (partida == "Voando") ((PersonagemCristiano)cris).FramesSoltouTraf = 1; // voando, já soltou o Traf
                if (acao.Id == "ContraAtacar") // bloqueou um golpe, como o ProcessadorColisoes faz
                {
                    ((EstadoPersonagem)cris.ControladorEstados.EstadoAtual).Defendendo();
                    cris.SuspenderAtualizar(12);
                }
                // Clearing and setting Golpe in the same game-thread call means the first frame of
                // the expected state captures Lucy's health.
                observador.Vistos.Clear();
                observador.Golpe = estadoEsperado;
                return cris.ViradoParaDireita;
            });
            var sequencia = JogoEmTeste.Executar(j => Servicos.Get<ContainerDepositos>().SequenciasPassos(cris.Nome).ObterSequencia(acao.IdSequenciaPassos));
            try
            {
                // Teclas seguradas juntas chegam sem o intervalo padrão do xdotool, Cima por último (senão seria o pulo reto).
                var juntas = (sequencia.Condicoes ?? new List<Condicao>()).Select(c => Tecla(c.Comando, sequencia.ConsideraLadoHorizontal && !direita)).OrderBy(t => t == "w").ToList();
                // Only a sequence made only of held keys, with more than one key, is sent as a
                // single keydown. OrderBy puts "w" last because false sorts before true. Every
                // other sequence is typed step by step for the facing returned above.
                if (juntas.Count > 1 && sequencia.Passos.Count == 0) JogoEmTeste.Xdotool("keydown --delay 0 " + string.Join(" ", juntas));
                else PersonagemEmTeste.Digitar(sequencia, direita);
                // A timeout surfaces as an XunitException, which the catch turns into false.
                JogoEmTeste.EsperarAte(j => observador.Vistos.Contains(estadoEsperado), 30);
                return true;
            }
            catch (Xunit.Sdk.XunitException)
            {
                return false;
            }
            finally
            {
                // The finally releases every key the tests use, stops Lucy's forced attack, and
                // pauses, whether the action passed or failed.
                JogoEmTeste.Xdotool("keyup w s a d f");
                JogoEmTeste.Executar(j => observador.AdversarioAtacando = false);
                JogoEmTeste.EsperarFrames(20); // a mesma tecla logo depois seria um toque duplo (dash)
            }
        }

        /// <summary>
        /// Cima, Baixo and Traf map to w, s and f. Any other command is horizontal: Frente gives d
        /// unless inverted, and the opposite command gives a. For example, Frente with inverter
        /// true gives a.
        /// </summary>
        private static string Tecla(Comando comando, bool inverter)
        {
            return comando == Comando.Cima ? "w" : comando == Comando.Baixo ? "s" : comando == Comando.Traf ? "f"
                : (comando == Comando.Frente) != inverter ? "d" : "a";
        }

        [Fact]
        public void CadaAcaoAlcancaOSeuEstado()
        {
            TelaLuta luta = Luta();
            // The character must first have no missing ids before its actions are tried.
            Assert.Empty(JogoEmTeste.Executar(j => PersonagemEmTeste.IdsQueFaltam(luta.PersonagemUm)));
            var falhas = new List<string>();
            foreach (Acao acao in JogoEmTeste.Executar(j => PersonagemEmTeste.Acoes(luta.PersonagemUm)).Values)
            {
                // An action without its own state is expected to reach RecuperandoChao.
                string esperado = acao.IdEstado ?? "RecuperandoChao";
                if (!Executa(luta, acao, esperado, acao.Id == "Agarrar" ? 60 : 250))
                    falhas.Add(acao.Id + " (de " + Partida(acao) + ", viu " + string.Join(",", JogoEmTeste.Executar(j => observador.Vistos.ToList())) + ")");
            }
            saida.WriteLine(string.Join("\n", falhas));
            Assert.Empty(falhas);
        }

        [Fact]
        public void PousoDoEspecial2EmPeSoDevolveOControleNoFrameControlavel()
        {
            TelaLuta luta = Luta();
            Personagem cris = luta.PersonagemUm;
            // The landing state must start out uncontrollable and regain control within 30 frames.
            Assert.False(JogoEmTeste.Executar(j =>
            {
                cris.ControladorEstados.TrocarEstado("Especial2EmPePousando"); // como o Especial2EmPe ao tocar o chão
                return cris.EstaControlavel;
            }));
            JogoEmTeste.EsperarAte(j => cris.EstaControlavel, 30, "o controle voltar");
        }

        [Fact]
        public void CristianoBTemOEstadoDePerderTempo()
        {
            TelaLuta luta = Luta();
            Assert.True(JogoEmTeste.Executar(j =>
            {
                // Builds a separate PersonagemCristianoB and checks that its state table holds the
                // id that IdEstadoPerderTempo gives for this fight.
                var cristianoB = new PersonagemCristianoB();
                return PersonagemEmTeste.Estados(cristianoB).ContainsKey(cristianoB.IdEstadoPerderTempo(luta));
            }));
        }

        [Fact]
        public void CadaGolpeAcertaAdversarioEmPe()
        {
            TelaLuta luta = Luta();
            var estados = JogoEmTeste.Executar(j => PersonagemEmTeste.Estados(luta.PersonagemUm));
            var falhas = new List<string>();
            // Because && binds tighter than ||, this keeps Agarrar plus every action whose state
            // is an attack.
            foreach (Acao acao in JogoEmTeste.Executar(j => PersonagemEmTeste.Acoes(luta.PersonagemUm)).Values
                         .Where(a => a.Id == "Agarrar" || a.IdEstado != null && ((EstadoPersonagem)estados[a.IdEstado]).DeAtaque))
            {
                // Frente e Traf de perto (o passo à frente conta) é o agarrão; o golpe para frente fica além do alcance dele.
                bool acertou = Executa(luta, acao, acao.IdEstado, acao.Id == "Agarrar" ? 60 : acao.Id == "TrafFrenteEmPe" ? 120 : 100);
                try
                {
                    // Runs even when the state was not reached, and requires Lucy's Vida to fall
                    // below its value at the start of the attack within 90 frames.
                    JogoEmTeste.EsperarAte(j => observador.Vistos.Contains(acao.IdEstado) && luta.PersonagemDois.Vida < observador.VidaAoComecarGolpe, 90);
                }
                catch (Xunit.Sdk.XunitException)
                {
                    // "(não começou)" marks an action whose state never appeared, as opposed to
                    // one that started but did not hit.
                    falhas.Add(acao.Id + (acertou ? "" : " (não começou)") + " viu " + string.Join(",", JogoEmTeste.Executar(j => observador.Vistos.ToList())));
                }
            }
            saida.WriteLine(string.Join("\n", falhas));
            Assert.Empty(falhas);
        }
    }
}
