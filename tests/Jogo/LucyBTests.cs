/*
 * Runs the shared action, hit and id checks for the character at factory index 0 against the one
 * at index 2. It also checks one case on its own: the air TrafFrente action, tried from the
 * complement state, is refused with zero gana and runs as a cancel with enough gana. Every change
 * to game state happens inside a JogoEmTeste.Executar callback.
 */
using System;
using Xunit;
using Zalvovo.TrafMinimal;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.Tests.Jogo
{
    /// <summary>LucyB (índice 0 da FabricaPersonagens) contra Lourenço, numa luta começada pela TelaSelecao.</summary>
    [Collection(ColecaoJogo.Nome)]
    public class LucyBTests
    {
        [Fact]
        public void CadaAcaoAlcancaOSeuEstado()
        {
            GolpesEmTeste.NenhumaFalha(GolpesEmTeste.AcoesQueNaoAlcancamOSeuEstado(0));
        }

        [Fact]
        public void CadaAtaqueAcertaOAdversarioEmPe()
        {
            GolpesEmTeste.NenhumaFalha(GolpesEmTeste.AtaquesQueNaoAcertam(0));
        }

        [Fact]
        public void TrafFrenteNoArDepoisDoComplementoCustaGana()
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(0, 2);
            Personagem lucyB = luta.PersonagemUm;
            // Each call puts LucyB airborne and controllable in TrafFrenteNoArComplemento, sets
            // the given gana, and asks the action whether it runs on this frame. The action is
            // taken from a freshly read repository.
            Func<int, ExecucaoAcao> comGana = gana => JogoEmTeste.Executar(j =>
            {
                lucyB.ControladorEstados.TrocarEstado("TrafFrenteNoArComplemento");
                lucyB.EstaNoChao = false;
                lucyB.EstaControlavel = true; // passou do FrameControlavel
                lucyB.Gana = gana;
                j.SuppressDraw(); // o PainelGana só vê a gana nova no seu próximo Update
                return PersonagemEmTeste.Acoes(lucyB)["TrafFrenteNoAr"].ExecucaoAcaoNesteFrame();
            });
            // With 0 gana the action must not run; with 100 it must run and also count as a cancel
            // of the current state.
            Assert.False(comGana(0).FoiExecutada);
            ExecucaoAcao execucao = comGana(100);
            Assert.True(execucao.FoiExecutada && execucao.OcorreuCancelamento);
        }

        [Fact]
        public void EstadosEAcoesSeNomeiamEntreSi()
        {
            TelaLuta luta = JogoEmTeste.IniciarLuta(0, 2);
            GolpesEmTeste.NenhumaFalha(PersonagemEmTeste.IdsQueFaltam(luta.PersonagemUm));
        }
    }
}
