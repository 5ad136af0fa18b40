using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias;
using Zalvovo.TrafMinimal;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Telas;
using Zalvovo.TrafMinimal.Telas.Hud;

namespace Zalvovo.Tests.Jogo
{
    /// <summary>Lucy (índice 1 da FabricaPersonagens) contra Lourenço, numa luta começada pela TelaSelecao.</summary>
    [Collection(ColecaoJogo.Nome)]
    public class LucyTests
    {
        [Fact]
        public void CadaAcaoAlcancaOSeuEstado()
        {
            GolpesEmTeste.NenhumaFalha(GolpesEmTeste.AcoesQueNaoAlcancamOSeuEstado(1));
        }

        [Fact]
        public void CadaAtaqueAcertaOAdversarioEmPe()
        {
            GolpesEmTeste.NenhumaFalha(GolpesEmTeste.AtaquesQueNaoAcertam(1));
        }

        [Fact]
        public void EstadosEAcoesSeNomeiamEntreSi()
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(1, 2);
            GolpesEmTeste.NenhumaFalha(PersonagemEmTeste.IdsQueFaltam(luta.PersonagemUm));
        }
    }

    /// <summary>As ações e os ataques do personagem do jogador um, cada um a partir de um estado que o oferece.</summary>
    internal static class GolpesEmTeste
    {
        // De onde cada ação parte: o primeiro destes estados que a lista, senão o primeiro do depósito.
        private static readonly string[] EstadosIniciais =
        {
            "Gingando", "PulandoRetoAlto", "PulandoRetoBaixo", "AndandoFrente", "AndandoTras", "Abaixando", "Abaixada",
            "LevantandoAbaixada", "CorrendoFrente", "DefenderEmPeCiclo", "DefenderAbaixadaCiclo", "DefenderNoArCiclo"
        };

        /// <summary>
        /// Filled by the TrocouEstado handler and cleared in Preparar before each action.
        /// </summary>
        private static readonly List<string> alcancados = new List<string>(); // estados em que uma ação pôs o personagem

        public static List<string> AcoesQueNaoAlcancamOSeuEstado(int indicePersonagem)
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(indicePersonagem, 2);
            Personagem personagem = luta.PersonagemUm;
            Dictionary<string, Estado> estados = PersonagemEmTeste.Estados(personagem);
            // The position right after the fight begins is the spot every action starts from.
            Vector2 inicio = JogoEmTeste.Executar(j => personagem.Posicao);
            JogoEmTeste.Executar(j => personagem.TrocouEstado += (o, e) => alcancados.Add(personagem.ControladorEstados.EstadoAtual.Id));
            var falhas = new List<string>();
            // Actions with no state of their own are not checked here.
            foreach (Acao acao in PersonagemEmTeste.Acoes(personagem).Values.Where(a => a.IdEstado != null))
            {
                string inicial = EstadosIniciais.Concat(estados.Keys)
                    .FirstOrDefault(id => estados.ContainsKey(id) && estados[id].IdsProximasAcoesPossiveis.Contains(acao.Id));
                if (inicial == null)
                {
                    falhas.Add(acao.Id + " (nenhum estado a oferece)");
                    continue;
                }

                Sequencia sequencia = JogoEmTeste.Executar(j => Servicos.Get<ContainerDepositos>().SequenciasPassos(personagem.Nome)
                                                                     .ObterSequencia(acao.IdSequenciaPassos));
                Preparar(luta, inicio, acao.Id, inicial);
                bool viradoParaDireita = JogoEmTeste.Executar(j => personagem.ViradoParaDireita);
                // Several steps are typed one by one; a single step is held all at once.
                if (sequencia.Passos.Count > 1)
                {
                    PersonagemEmTeste.Digitar(sequencia, viradoParaDireita);
                }
                else
                {
                    Segurar(sequencia, viradoParaDireita);
                }
                try
                {
                    JogoEmTeste.EsperarAte(j => alcancados.Contains(acao.IdEstado), 30);
                }
                catch (Xunit.Sdk.XunitException)
                {
                    falhas.Add(acao.Id + " de " + inicial + ": " + JogoEmTeste.Executar(j => string.Join(" ", alcancados)
                               + " / " + personagem.ControladorEstados.EstadoAtual.Id));
                }
                finally
                {
                    JogoEmTeste.Xdotool("keyup w s a d f");
                }
            }
            return falhas;
        }

        public static List<string> AtaquesQueNaoAcertam(int indicePersonagem)
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(indicePersonagem, 2);
            Personagem personagem = luta.PersonagemUm, adversario = luta.PersonagemDois;
            List<EstadoPersonagem> estados = PersonagemEmTeste.Estados(personagem).Values.Cast<EstadoPersonagem>().ToList();
            Vector2 inicio = JogoEmTeste.Executar(j => personagem.Posicao);
            var falhas = new List<string>();
            foreach (string id in PersonagemEmTeste.Acoes(personagem).Values.Select(a => a.IdEstado).Distinct()
                         .Where(id => estados.Any(e => e.Id == id && e.DeAtaque)))
            {
                // Um golpe que só um ataque oferece (uma continuação) sai depois desse ataque acertar.
                Acao acao = PersonagemEmTeste.Acoes(personagem).Values.First(a => a.IdEstado == id);
                // If some non-attack state offers the action, it starts fresh. Otherwise it is a
                // continuation and starts from the first attack that offers it.
                EstadoPersonagem anterior = estados.Any(e => !e.DeAtaque && e.IdsProximasAcoesPossiveis.Contains(acao.Id)) ? null
                    : estados.FirstOrDefault(e => e.IdsProximasAcoesPossiveis.Contains(acao.Id));
                // "Agarrar" is passed so that Preparar puts the opponent at 70, within reach.
                Preparar(luta, inicio, "Agarrar", anterior != null ? anterior.Id : id.Contains("NoAr") ? "PulandoRetoBaixo" : "Gingando");
                int vida = JogoEmTeste.Executar(j =>
                {
                    // The attack state is forced directly without typing; only the hit is under
                    // test.
                    personagem.ControladorEstados.TrocarEstado(id);
                    return adversario.Vida;
                });
                try
                {
                    JogoEmTeste.EsperarAte(j => adversario.Vida < vida, 90, id);
                }
                catch (Xunit.Sdk.XunitException)
                {
                    falhas.Add(id + " terminou em " + JogoEmTeste.Executar(j => personagem.ControladorEstados.EstadoAtual.Id));
                }
            }
            return falhas;
        }

        // Sequência de um passo só: as teclas juntas, no mesmo frame (Cima antes de Tras já seria o pulo reto).
        private static void Segurar(Sequencia sequencia, bool viradoParaDireita)
        {
            bool inverter = sequencia.ConsideraLadoHorizontal && !viradoParaDireita;
            string[] teclas = sequencia.Condicoes.Where(c => c.Tipo == TipoCondicao.EstaPressionado).Select(c => c.Comando)
                .Concat(sequencia.Passos.SelectMany(p => p.Comandos))
                .Select(c => c == Comando.Cima ? "w" : c == Comando.Baixo ? "s" : c == Comando.Traf ? "f" : (c == Comando.Frente) != inverter ? "d" : "a")
                .OrderBy(t => t == "w").ToArray(); // se ainda assim chegarem em frames diferentes, o Cima por último
            // Enviadas com o jogo parado entre dois frames, chegam todas no mesmo frame.
            if (teclas.Length > 0) JogoEmTeste.Executar(j => JogoEmTeste.Xdotool("keydown --delay 0 " + string.Join(" ", teclas)));
        }

        public static void NenhumaFalha(List<string> falhas)
        {
            Assert.True(falhas.Count == 0, string.Join("\n", falhas));
        }

        // Gana cheia, o adversário de pé perto (ou atacando longe, para as defesas), a parede para os pulos nela;
        // o personagem no estado inicial (no ar, se for um estado do ar), na altura da janela em que a ação vale.
        private static void Preparar(TelaLuta luta, Vector2 inicio, string idAcao, string idEstadoInicial = "Gingando")
        {
            Personagem personagem = luta.PersonagemUm, adversario = luta.PersonagemDois;
            bool defesa = idAcao.StartsWith("Defender") || idAcao == "ContraAtacar";
            bool noAr = idEstadoInicial.StartsWith("Pulando") || idEstadoInicial.Contains("NoAr");
            bool emCadeia = ((EstadoPersonagem)PersonagemEmTeste.Estados(personagem)[idEstadoInicial]).DeAtaque;
            JogoEmTeste.Executar(j =>
            {
                foreach (Personagem p in new[] { personagem, adversario }) // sem pausa nem câmera lenta do golpe anterior
                {
                    p.SuspenderAtualizar(0);
                    p.SlowMotion = null;
                }
                float x = idAcao == "PuloParedeDaEsquerda" ? luta.Cenario.XParedeEsquerda
                        : idAcao == "PuloParedeDaDireita" ? luta.Cenario.XParedeDireita : inicio.X;
                personagem.Posicao = new Vector2(x, inicio.Y);
                // The opponent stands on the side away from the right wall: at 250 for defences,
                // 70 for a grab or a continuation, 150 otherwise.
                adversario.Posicao = new Vector2(x + (x > inicio.X ? -1 : 1) * (defesa ? 250 : idAcao == "Agarrar" || emCadeia ? 70 : 150), inicio.Y);
                adversario.ControladorEstados.TrocarEstado("Gingando");
                personagem.ControladorEstados.TrocarEstado("Gingando");
            });
            JogoEmTeste.EsperarFrames(16); // as teclas da ação anterior saem das janelas das sequências (BaixoBaixoTraf: 15)
            if (noAr)
            {
                // Air starts go through PulandoRetoAlto for 2 frames before the real start state.
                JogoEmTeste.Executar(j => personagem.ControladorEstados.TrocarEstado("PulandoRetoAlto"));
                JogoEmTeste.EsperarFrames(2);
            }
            if (idAcao == "ContraAtacar") JogoEmTeste.Xdotool("keydown a"); // o contra-ataque sai da defesa (Tras segurado)
            JogoEmTeste.Executar(j =>
            {
                personagem.Gana = 400;
                adversario.Gana = 0;
                adversario.Vida = 100;
                // Set after both were reset to Gingando, so a defence meets an attack in progress.
                if (defesa) adversario.ControladorEstados.TrocarEstado("TrafEmPe");
                alcancados.Clear();
                personagem.ControladorEstados.TrocarEstado(idEstadoInicial);
                Servicos.Get<HudLuta>().Update(0); // como na TelaLuta, o HUD vê a gana nova antes de desenhar
            });
            // DanoCaindo is given 26 frames before the action; other start states get 2.
            JogoEmTeste.EsperarFrames(idEstadoInicial == "DanoCaindo" ? 26 : 2);
            if (emCadeia) // a continuação sai do acerto, na janela de cancelamento do ataque
            {
                // && binds tighter than ||, so this waits for the attack to end, or for a hit
                // while the next frame can still be cancelled.
                JogoEmTeste.EsperarAte(j => personagem.ControladorEstados.EstadoAtual.Id != idEstadoInicial || adversario.Vida < 100
                    && personagem.ControladorEstados.EstadoAtual.PodeCancelarNesteFrame(personagem.ControladorEstados.FrameAtual + 1), 90);
            }
        }
    }
}
