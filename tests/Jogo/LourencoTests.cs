/*
 * Tests each of Lourenço's actions against Lucy in a live fight. Executar puts him in the start
 * state from Inicio (Gingando otherwise), waits until he can take input, types the action's keys,
 * and checks whether the observer logged the target state within 30 frames. The Observador
 * component is found among the game's components or added on first use, and it logs only while the
 * fight is in EstadoLuta.Luta. Each action is tried twice before it counts as failed, and the
 * state trail of the last try is kept in the static Vistos for the failure messages.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias;
using Zalvovo.TrafMinimal;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.Tests.Jogo
{
    /// <summary>Lourenço (jogador um) contra Lucy, numa luta começada pela TelaSelecao: cada uma das suas ações.</summary>
    [Collection(ColecaoJogo.Nome)]
    public class LourencoTests
    {
        // Estado de onde parte cada ação que o Gingando não lista.
        private static readonly Dictionary<string, string> Inicio = new Dictionary<string, string>
        {
            { "TrafFrenteNoAr", "PulandoRetoAlto" }, { "TrafTrasNoAr", "PulandoRetoAlto" }, { "TrafBaixoNoAr", "PulandoRetoAlto" },
            { "TrafNoAr", "PulandoRetoAlto" }, { "Especial1NoAr", "PulandoRetoAlto" }, { "DefenderNoAr", "PulandoRetoAlto" },
            { "PuloParedeDaDireita", "PulandoRetoAlto" }, { "PuloParedeDaEsquerda", "PulandoRetoAlto" },
            { "DefenderNoArCiclo", "DefenderNoArFim" }, { "DefenderNoArInterromper", "DefenderNoArInicio" },
            { "DefenderEmPeCiclo", "DefenderAbaixadoFim" }, { "DefenderEmPeInterromper", "DefenderEmPeInicio" },
            { "DefenderAbaixadoCiclo", "DefenderEmPeCiclo" }, { "DefenderAbaixadoInterromper", "DefenderAbaixadoInicio" },
            { "ContraAtacar", "DefenderEmPeCiclo" }, { "EscaparAgarrao", "AgarraoLeva" }, { "Recuperar", "Dano02" },
            { "LevantarTrafFrente", "DanoCaindo" }, { "LevantarTrafTras", "DanoCaindo" },
            { "LevantarAbaixado", "Abaixado" }, { "InterromperAbaixar", "Abaixando" }, { "InterromperLevantar", "LevantandoAbaixado" },
            { "PararAndarFrente", "AndandoFrente" }, { "PararAndarTras", "AndandoTras" }, { "PararCorrer", "CorrendoFrente" },
            { "Especial2EmPeBaixo", "Especial2EmPe" }, { "Especial2EmPeCima", "Especial2EmPe" }, { "Especial2EmPeFrente", "Especial2EmPe" },
            { "Especial2EmPeTras", "Especial2EmPe" }, { "Especial2EmPeSolto", "Especial2EmPe" },
            { "Especial2EmPeParedeDaDireita", "Especial2EmPe" }, { "Especial2EmPeParedeDaEsquerda", "Especial2EmPe" },
        };

        // Os estados por que Lourenço passa, anotados a cada frame na thread do jogo.
        private class Observador : GameComponent
        {
            /// <summary>
            /// An ordered trail with consecutive repeats dropped: Gingando, Gingando, Abaixando is
            /// stored as Gingando, Abaixando.
            /// </summary>
            public readonly List<string> Estados = new List<string>();
            private readonly TelaLuta luta;

            public Observador(Game jogo, TelaLuta luta) : base(jogo) { this.luta = luta; }

            public override void Update(GameTime gameTime)
            {
                // Logs nothing outside the fighting phase or before player one has a state; the ?.
                // chain covers the missing parts.
                if (luta.Estado != EstadoLuta.Luta || luta.PersonagemUm?.ControladorEstados?.EstadoAtual == null) return;
                string id = luta.PersonagemUm.ControladorEstados.EstadoAtual.Id;
                if (Estados.Count == 0 || Estados[Estados.Count - 1] != id) Estados.Add(id);
            }
        }

        // O estado a que chega a ação que não nomeia estado (Recuperar só pede a recuperação ao Dano02).
        private static string EstadoAlvo(Acao acao)
        {
            return acao.IdEstado ?? "RecuperandoChao";
        }

        [Fact]
        public void CadaAcaoChegaAoSeuEstado()
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(2, 1);
            Personagem lourenco = luta.PersonagemUm;
            // The character must first have no missing ids before its actions are tried.
            Assert.Empty(JogoEmTeste.Executar(j => PersonagemEmTeste.IdsQueFaltam(lourenco)));

            var falhas = new List<string>();
            foreach (Acao acao in JogoEmTeste.Executar(j => PersonagemEmTeste.Acoes(lourenco)).Values)
            {
                string inicio = Inicio.ContainsKey(acao.Id) ? Inicio[acao.Id] : "Gingando";
                // Because of the short-circuit, the second try runs only when the first one fails.
                if (!Executar(luta, acao, inicio, 200) && !Executar(luta, acao, inicio, 200)) // teclas juntas chegam uma a uma
                {
                    // Vistos holds the trail from the most recent try, which is the second one
                    // here.
                    falhas.Add(acao.Id + " (de " + inicio + ", passou por " + Vistos + ")");
                }
            }
            Assert.True(falhas.Count == 0, string.Join("; ", falhas));
        }

        [Fact]
        public void CadaGolpeAcertaAdversarioEmPe()
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(2, 1);
            Personagem lourenco = luta.PersonagemUm;
            var estados = JogoEmTeste.Executar(j => PersonagemEmTeste.Estados(lourenco));

            var falhas = new List<string>();
            foreach (Acao acao in JogoEmTeste.Executar(j => PersonagemEmTeste.Acoes(lourenco)).Values)
            {
                // Skips every action without a state, Agarrar included, and every non-attack
                // except Agarrar.
                if (acao.IdEstado == null || !((EstadoPersonagem)estados[acao.IdEstado]).DeAtaque && acao.Id != "Agarrar") continue;
                string inicio = Inicio.ContainsKey(acao.Id) ? Inicio[acao.Id] : "Gingando";
                // a 100, fora do alcance do Agarrar (85), que pegaria no lugar do TrafFrenteEmPe
                bool acertou = Executar(luta, acao, inicio, 100) || Executar(luta, acao, inicio, 100);
                try
                {
                    // Executar resets Lucy's Vida to 100, so any drop within 90 frames is a hit; a
                    // timeout fails the action even if its state was reached.
                    JogoEmTeste.EsperarAte(j => luta.PersonagemDois.Vida < 100, 90);
                }
                catch (Xunit.Sdk.XunitException)
                {
                    acertou = false;
                }
                if (!acertou) falhas.Add(acao.Id + " (" + Vistos + ")");
            }
            Assert.True(falhas.Count == 0, string.Join("; ", falhas));
        }

        [Fact]
        public void DashTrasLongoSoDaOControleNoFrameControlavel()
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(2, 1);
            Personagem lourenco = luta.PersonagemUm;
            // DashTrasLongo must be uncontrollable on entry, and it must become controllable
            // within 30 frames while still in the dash.
            Assert.False(JogoEmTeste.Executar(j =>
            {
                lourenco.ControladorEstados.TrocarEstado("DashTrasLongo"); // como o PreparandoDashTras longo
                return lourenco.EstaControlavel;
            }));
            JogoEmTeste.EsperarAte(j => lourenco.EstaControlavel && lourenco.ControladorEstados.EstadoAtual.Id == "DashTrasLongo",
                                   30, "o controle no meio do dash");
        }

        /// <summary>
        /// The comma-joined state trail, written in Executar's finally and read by the failure
        /// messages.
        /// </summary>
        private static string Vistos;

        /// <summary>
        /// Called on the game thread, so the component is added from within the game loop.
        /// </summary>
        private static Observador AdicionarObservador(Game jogo, TelaLuta luta)
        {
            var observador = new Observador(jogo, luta);
            jogo.Components.Add(observador);
            return observador;
        }

        // Põe Lourenço no estado inicial, com Lucy à distância dada (atacando, se a ação é uma defesa), digita a
        // sequência da ação e diz se ele chegou ao estado que ela nomeia.
        private static bool Executar(TelaLuta luta, Acao acao, string inicio, float distancia)
        {
            Personagem lourenco = luta.PersonagemUm;
            // A start state that is itself a defence also counts, so Lucy attacks for those
            // actions as well.
            bool defesa = acao.Id.StartsWith("Defender") || acao.Id == "ContraAtacar" || inicio.StartsWith("Defender");
            // Reuses an existing observer, so repeated calls never stack components.
            Observador observador = JogoEmTeste.Executar(j => j.Components.OfType<Observador>().FirstOrDefault()
                                                              ?? AdicionarObservador(j, luta));
            Sequencia sequencia = JogoEmTeste.Executar(j => Servicos.Get<ContainerDepositos>().SequenciasPassos(lourenco.Nome)
                                                                  .ObterSequencia(acao.IdSequenciaPassos));
            // Segura-se Tras para seguir defendendo, a direção da parede para o Especial2EmPe voar até ela, e a do pulo
            // antes de Cima (o xdotool manda as teclas uma a uma: Cima sozinho já seria o pulo reto).
            string segurado = (acao.Id.EndsWith("ParedeDaDireita") && inicio == "Especial2EmPe") || acao.Id == "PrepararPuloFrente" ? "d"
                            : (acao.Id.EndsWith("ParedeDaEsquerda") && inicio == "Especial2EmPe") || (defesa && !acao.Id.EndsWith("Interromper")) || acao.Id == "PrepararPuloTras" ? "a" : null;
            if (segurado != null) JogoEmTeste.Xdotool("keydown " + segurado);
            JogoEmTeste.Executar(j =>
            {
                Personagem lucy = luta.PersonagemDois;
                float chao = luta.Cenario.AlturaChao;
                // Away from the walls, Lourenço stands half the distance left of the midpoint, so
                // the pair is centred: with walls at 0 and 1000 and a distance of 200, x is 400
                // and Lucy is at 600.
                float x = acao.Id.EndsWith("ParedeDaDireita") ? luta.Cenario.XParedeDireita
                        : acao.Id.EndsWith("ParedeDaEsquerda") ? luta.Cenario.XParedeEsquerda
                        : (luta.Cenario.XParedeEsquerda + luta.Cenario.XParedeDireita) / 2 - distancia / 2;
                // Overriding the distance after x has been computed changes only Lucy's offset for
                // Agarrar.
                if (acao.Id == "Agarrar") distancia = 70;
                lourenco.Gana = 250;
                j.SuppressDraw(); // o PainelGana só vê a gana nova no seu próximo Update
                lourenco.Vida = 100;
                lucy.Vida = 100;
                lourenco.Posicao = new Vector2(x, inicio == "Dano02" ? chao - 150 : chao);
                // At the right wall Lucy goes to his left; everywhere else she goes to his right.
                lucy.Posicao = new Vector2(x + (x == luta.Cenario.XParedeDireita ? -distancia : distancia), chao);
                lourenco.AplicarFisica(0, 0, 0, 0, 0, inicio == "Dano02" ? 1 : 0);
                lourenco.EstaNoChao = inicio != "Dano02";
                // For a defence Lucy is put into TrafFrenteEmPe so there is a blow to block.
                lucy.ControladorEstados.TrocarEstado(defesa ? "TrafFrenteEmPe" : "Gingando");
                // Air start states are entered through PulandoRetoAlto first.
                if (inicio.Contains("NoAr")) lourenco.ControladorEstados.TrocarEstado("PulandoRetoAlto");
                lourenco.ControladorEstados.TrocarEstado(inicio);
                if (acao.Id == "ContraAtacar") ((EstadoPersonagem)lourenco.ControladorEstados.EstadoAtual).Defendendo();
            });
            try
            {
                // Waits up to 90 frames for a ready point that depends on the start: the fall
                // reaching 60 above the floor for Dano02, state frame 12 for Especial2EmPe,
                // animation frame 10 for ContraAtacar, and control otherwise. A timeout is
                // ignored, so typing goes ahead.
                JogoEmTeste.EsperarAte(j => inicio == "Dano02" ? lourenco.Posicao.Y > luta.Cenario.AlturaChao - 60
                                            : inicio == "Especial2EmPe" ? lourenco.ControladorEstados.FrameAtual >= 12
                                            : acao.Id == "ContraAtacar" ? lourenco.Sprite.ControladorAnimacoes.FrameAtual >= 10
                                            : lourenco.EstaControlavel, 90);
            }
            catch (Xunit.Sdk.XunitException)
            {
            }

            // Only Especial2EmPe releases its held key before typing; any other held key stays
            // down until the finally.
            if (segurado != null && inicio == "Especial2EmPe") JogoEmTeste.Xdotool("keyup " + segurado);
            // Cleared just before typing, so only states reached after the input count.
            JogoEmTeste.Executar(j => observador.Estados.Clear());
            PersonagemEmTeste.Digitar(sequencia, JogoEmTeste.Executar(j => lourenco.ViradoParaDireita));
            try
            {
                JogoEmTeste.EsperarAte(j => observador.Estados.Contains(EstadoAlvo(acao)), 30);
                return true;
            }
            catch (Xunit.Sdk.XunitException)
            {
                return false;
            }
            finally
            {
                // The trail is saved before the keys are released, then two frames pass before the
                // next action.
                Vistos = JogoEmTeste.Executar(j => string.Join(",", observador.Estados));
                JogoEmTeste.Xdotool("keyup w s a d f");
                JogoEmTeste.EsperarFrames(2);
            }
        }
    }
}
