/*
 * Drives a fight between the characters at indices 1 and 2 through real key presses and direct
 * property writes. It checks damage and guard damage, rounds ended by knockout or by time, combo
 * loop counting, and a full match that goes back to selection. LutaCorpoACorpo and Nocautear put
 * player two 70 units along X from player one so the Traf attack can reach him. EsperarSemPausas
 * carries the slow end-of-round sequences with the fixed time step turned off, and turns it back
 * on afterwards.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.Tests.Jogo
{
    /// <summary>A luta (TelaLuta) como a TelaSelecao a começa: golpes, defesa, fim de round e de partida.</summary>
    [Collection(ColecaoJogo.Nome)]
    public class LutaTests
    {
        // Lucy (jogador um, F = Traf) diante de Lourenço (jogador dois), ao alcance do golpe.
        private static TelaLuta LutaCorpoACorpo()
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(1, 2);
            // Two frames pass after the move before any key is pressed.
            JogoEmTeste.Executar(j => luta.PersonagemDois.Posicao = luta.PersonagemUm.Posicao + new Vector2(70, 0));
            JogoEmTeste.EsperarFrames(2);
            return luta;
        }

        private static int DanoDaCaixaQueAcertou(TelaLuta luta, bool defesa)
        {
            return JogoEmTeste.Executar(j =>
            {
                // The first attack box of player one with EstaViva false is read as the box that
                // hit. If no such box exists, First throws.
                CaixaColisao caixa = luta.PersonagemUm.CaixasColisaoAtaque.First(c => !c.EstaViva);
                return defesa ? caixa.DanoDefesa : caixa.Dano;
            });
        }

        [Fact]
        public void GolpeTiraDaVidaODanoDaCaixa()
        {
            TelaLuta luta = LutaCorpoACorpo();
            JogoEmTeste.Pressionar("f");
            JogoEmTeste.EsperarAte(j => luta.PersonagemDois.Vida < 100, 120, "o golpe acertar");
            int dano = DanoDaCaixaQueAcertou(luta, false);
            Assert.True(dano > 0);
            // Vida starts at 100 here, so a box with Dano 8 must leave exactly 92.
            Assert.Equal(100 - dano, JogoEmTeste.Executar(j => luta.PersonagemDois.Vida));
        }

        [Fact]
        public void GolpeNaDefesaTiraNoMaximoODanoDefesa()
        {
            TelaLuta luta = LutaCorpoACorpo();
            // Right is held for five frames before the attack so player two is already in a
            // defending state when it lands. The finally releases Right so the key cannot carry
            // into later tests.
            JogoEmTeste.Xdotool("keydown Right"); // Tras do jogador dois, virado para a esquerda
            try
            {
                JogoEmTeste.EsperarFrames(5);
                JogoEmTeste.Pressionar("f");
                JogoEmTeste.EsperarAte(j => luta.PersonagemUm.CaixasColisaoAtaque.Any(c => !c.EstaViva), 120, "o golpe chegar");
            }
            finally
            {
                JogoEmTeste.Xdotool("keyup Right");
            }
            Assert.StartsWith("Defender", JogoEmTeste.Executar(j => luta.PersonagemDois.ControladorEstados.EstadoAtual.Id));
            int danoDefesa = DanoDaCaixaQueAcertou(luta, true);
            Assert.True(danoDefesa < DanoDaCaixaQueAcertou(luta, false));
            // Guard damage must be below normal damage, and any Vida from 100 - DanoDefesa up to
            // 100 passes. For example, with DanoDefesa 3 the range is 97 to 100.
            Assert.InRange(JogoEmTeste.Executar(j => luta.PersonagemDois.Vida), 100 - danoDefesa, 100);
        }

        // Põe Lourenço a um golpe do fim e acerta; espera a vitória ser contada.
        private static void Nocautear(TelaLuta luta)
        {
            // Reading the count first lets the same helper wait for either round's win.
            int vitorias = JogoEmTeste.Executar(j => luta.VitoriasUm);
            JogoEmTeste.Executar(j =>
            {
                luta.PersonagemDois.Posicao = luta.PersonagemUm.Posicao + new Vector2(70, 0);
                // With Vida at 1, the single Traf hit brings Vida to 0.
                luta.PersonagemDois.Vida = 1;
            });
            JogoEmTeste.EsperarFrames(2);
            JogoEmTeste.Pressionar("f");
            JogoEmTeste.EsperarAte(j => luta.PersonagemDois.Vida == 0, 120, "o golpe final");
            // The win count only rises after the end-of-round sequence, which is why the wait runs
            // without the fixed step.
            EsperarSemPausas(j => luta.VitoriasUm > vitorias, "a vitória de Lucy");
        }

        // As poses e anúncios levam segundos: o jogo corre sem o passo fixo enquanto isso.
        private static void EsperarSemPausas(Func<TrajesFataisMinimal, bool> condicao, string descricao)
        {
            // Without the fixed step the game no longer holds each update to the fixed interval.
            // The finally restores it even when the wait fails, so later tests run at the normal
            // step.
            JogoEmTeste.Executar(j => j.IsFixedTimeStep = false);
            try
            {
                JogoEmTeste.EsperarAte(condicao, 3000, descricao);
            }
            finally
            {
                JogoEmTeste.Executar(j => j.IsFixedTimeStep = true);
            }
        }

        [Fact]
        public void VidaZeradaEncerraORoundComVitoriaDoOutro()
        {
            TelaLuta luta = LutaCorpoACorpo();
            Nocautear(luta);
            Assert.Equal(1, JogoEmTeste.Executar(j => luta.VitoriasUm));
            Assert.Equal(0, JogoEmTeste.Executar(j => luta.VitoriasDois));
            Assert.True(JogoEmTeste.Executar(j => luta.PersonagemDois.EstaMorto));
        }

        [Fact]
        public void FimDoTempoEncerraORoundParaQuemTemMaisVida()
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(1, 2);
            JogoEmTeste.Executar(j =>
            {
                luta.PersonagemDois.Vida = 40;
                // Three frames left makes the clock run out almost at once. Player two at 40 Vida
                // has less health, so the round must go to player one and player two must end in
                // PerderTempo.
                luta.FramesRestantes = 3;
            });
            EsperarSemPausas(j => luta.VitoriasUm > 0, "a vitória de Lucy no tempo");
            Assert.Equal(0, JogoEmTeste.Executar(j => luta.VitoriasDois));
            Assert.Equal("PerderTempo", JogoEmTeste.Executar(j => luta.PersonagemDois.ControladorEstados.EstadoAtual.Id));
            Assert.False(JogoEmTeste.Executar(j => luta.PersonagemUm.EstaMorto));
        }

        // Lucy acerta os golpes um após o outro, cada um antes de Lourenço voltar a ser controlável: um só combo
        // (TrafCimaEmPe o lança; no ar, o Dano02 do golpe seguinte não o derruba).
        private static ControleAntiLoop AcertarEmCombo(TelaLuta luta, params string[] golpes)
        {
            Personagem lucy = luta.PersonagemUm, lourenco = luta.PersonagemDois;
            foreach (string golpe in golpes)
            {
                int acertos = JogoEmTeste.Executar(j =>
                {
                    // Only X is reset, so Lourenço stays at whatever height the previous hit
                    // launched him to while staying 70 units in front.
                    lourenco.Posicao = new Vector2(lucy.Posicao.X + 70, lourenco.Posicao.Y);
                    lourenco.Vida = 100; // nenhuma esfera de vida se quebra no meio do combo
                    // The golpe starts by a direct state change, not by input. The hit count is
                    // read in the same callback, so the wait compares against the count from just
                    // before this golpe.
                    lucy.ControladorEstados.TrocarEstado(golpe);
                    return lourenco.IdentificadorCombos.QuantidadeAcertos;
                });
                JogoEmTeste.EsperarAte(j => lourenco.IdentificadorCombos.QuantidadeAcertos > acertos, 90, golpe + " no combo");
            }
            return JogoEmTeste.Executar(j => lourenco.IdentificadorCombos.ControleAntiLoop);
        }

        [Fact]
        public void OsMesmosGolpesRepetidosNoComboSomamLoopsAteOLimite()
        {
            TelaLuta luta = LutaCorpoACorpo();
            ControleAntiLoop controle = AcertarEmCombo(luta, "TrafCimaEmPe", "TrafEmPe", "TrafCimaEmPe", "TrafEmPe");
            // TrafCimaEmPe, TrafEmPe done twice must give one loop sequence holding 2 loops.
            Assert.Equal(new[] { 2 }, JogoEmTeste.Executar(j => controle.SequenciasLoops.Select(s => s.Loops.Count).ToArray()));

            // This adds two more hits, for 6 in all. Once the same pair repeats a third time, the
            // test expects the loop list to be empty.
            AcertarEmCombo(luta, "TrafCimaEmPe", "TrafEmPe"); // o terceiro loop: o limite
            Assert.Equal(6, JogoEmTeste.Executar(j => luta.PersonagemDois.IdentificadorCombos.QuantidadeAcertos));
            Assert.Empty(JogoEmTeste.Executar(j => controle.SequenciasLoops.ToArray()));
        }

        [Fact]
        public void ComboDeGolpesDiferentesNaoFormaLoop()
        {
            TelaLuta luta = LutaCorpoACorpo();
            // Four different golpes give four hits and must not record any loop sequence.
            ControleAntiLoop controle = AcertarEmCombo(luta, "TrafCimaEmPe", "TrafEmPe", "TrafFrenteEmPe", "TrafTrasEmPe");
            Assert.Equal(4, JogoEmTeste.Executar(j => luta.PersonagemDois.IdentificadorCombos.QuantidadeAcertos));
            Assert.Empty(JogoEmTeste.Executar(j => controle.SequenciasLoops.ToArray()));
        }

        [Fact]
        public void PartidaAcabaComAsVitoriasNecessariasEVoltaASelecao()
        {
            TelaLuta luta = LutaCorpoACorpo();
            // The match total is read before the match, because it must rise by exactly one over
            // two round wins.
            int totalVitorias = JogoEmTeste.Executar(j => SystemsManager.Get<GerenciadorJogadores>().JogadorUm.TotalVitorias);
            Nocautear(luta);
            // After the first knockout the screen must still be TelaLuta, with round 2 in its
            // fighting state.
            EsperarSemPausas(j => luta.RoundAtual == 2 && luta.Estado == EstadoLuta.Luta, "o segundo round");
            Assert.Equal("TelaLuta", JogoEmTeste.Executar(j => SystemsManager.Get<GerenciadorTelas>().TelaAtual.Id));
            Nocautear(luta);
            // The second knockout makes VitoriasUm 2, which ends the match and returns to
            // TelaSelecao.
            EsperarSemPausas(j => SystemsManager.Get<GerenciadorTelas>().TelaAtual is TelaSelecao, "a volta à seleção");
            Assert.Equal(2, JogoEmTeste.Executar(j => luta.VitoriasUm));
            Assert.Equal(totalVitorias + 1, JogoEmTeste.Executar(j => SystemsManager.Get<GerenciadorJogadores>().JogadorUm.TotalVitorias));
        }
    }
}
