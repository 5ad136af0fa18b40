using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;
using Zalvovo.Engine;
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
            Assert.Empty(PersonagemEmTeste.IdsQueFaltam(luta.PersonagemUm));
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

        public static List<string> AcoesQueNaoAlcancamOSeuEstado(int indicePersonagem)
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(indicePersonagem, 2);
            Personagem personagem = luta.PersonagemUm;
            Dictionary<string, Estado> estados = PersonagemEmTeste.Estados(personagem);
            Vector2 inicio = JogoEmTeste.Executar(j => personagem.Posicao);
            var falhas = new List<string>();
            foreach (Acao acao in PersonagemEmTeste.Acoes(personagem).Values.Where(a => a.IdEstado != null))
            {
                string inicial = EstadosIniciais.Concat(estados.Keys)
                    .FirstOrDefault(id => estados.ContainsKey(id) && estados[id].IdsProximasAcoesPossiveis.Contains(acao.Id));
                if (inicial == null)
                {
                    falhas.Add(acao.Id + " (nenhum estado a oferece)");
                    continue;
                }

                System.IO.File.AppendAllText("/tmp/lucy-prog.txt", acao.Id + " " + inicial + " " + JogoEmTeste.Executar(j => luta.PersonagemUm.Gana + "/" + luta.PersonagemDois.Gana + " " + luta.Estado) + "\n");
                Preparar(luta, inicio, acao.Id);
                if (!PersonagemEmTeste.AcaoAlcancaSeuEstado(personagem, acao, inicial))
                {
                    falhas.Add(acao.Id + " de " + inicial + " ficou em "
                               + JogoEmTeste.Executar(j => personagem.ControladorEstados.EstadoAtual.Id));
                }
            }
            return falhas;
        }

        public static List<string> AtaquesQueNaoAcertam(int indicePersonagem)
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(indicePersonagem, 2);
            Personagem personagem = luta.PersonagemUm;
            Vector2 inicio = JogoEmTeste.Executar(j => personagem.Posicao);
            var falhas = new List<string>();
            foreach (EstadoPersonagem estado in PersonagemEmTeste.Estados(personagem).Values.Cast<EstadoPersonagem>().Where(e => e.DeAtaque))
            {
                Preparar(luta, inicio, "Agarrar");
                if (estado.Id.Contains("NoAr"))
                {
                    JogoEmTeste.Executar(j => personagem.ControladorEstados.TrocarEstado("PulandoRetoBaixo"));
                    JogoEmTeste.EsperarFrames(3);
                }
                JogoEmTeste.Executar(j => personagem.ControladorEstados.TrocarEstado(estado.Id));
                try
                {
                    JogoEmTeste.EsperarAte(j => luta.PersonagemDois.Vida < 100, 90, estado.Id);
                }
                catch (Xunit.Sdk.XunitException)
                {
                    falhas.Add(estado.Id + " terminou em " + JogoEmTeste.Executar(j => personagem.ControladorEstados.EstadoAtual.Id));
                }
            }
            return falhas;
        }

        public static void NenhumaFalha(List<string> falhas)
        {
            Assert.True(falhas.Count == 0, string.Join("\n", falhas));
        }

        // Gana cheia, o adversário de pé perto (ou atacando longe, para as defesas), a parede para os pulos nela.
        private static void Preparar(TelaLuta luta, Vector2 inicio, string idAcao)
        {
            JogoEmTeste.Executar(j =>
            {
                Personagem personagem = luta.PersonagemUm, adversario = luta.PersonagemDois;
                bool defesa = idAcao.StartsWith("Defender") || idAcao == "ContraAtacar";
                float x = idAcao == "PuloParedeDaEsquerda" ? luta.Cenario.XParedeEsquerda
                        : idAcao == "PuloParedeDaDireita" ? luta.Cenario.XParedeDireita : inicio.X;
                personagem.Gana = 400;
                personagem.Posicao = new Vector2(x, inicio.Y);
                adversario.Vida = 100;
                adversario.Posicao = new Vector2(x + (x > inicio.X ? -1 : 1) * (defesa ? 250 : 70), inicio.Y);
                adversario.ControladorEstados.TrocarEstado(defesa ? "TrafEmPe" : "Gingando");
                adversario.Gana = 0;
                personagem.ControladorEstados.TrocarEstado("Gingando");
                Servicos.Get<HudLuta>().Update(0); // como na TelaLuta, o HUD vê a gana nova antes de desenhar
            });
            JogoEmTeste.EsperarFrames(2);
        }
    }
}
