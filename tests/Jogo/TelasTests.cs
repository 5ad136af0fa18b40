/*
 * Checks screen navigation through GerenciadorTelas. Every listed screen must be reachable, the
 * title must lead to selection with music playing and to configuration, and remapped keys must be
 * saved to the configuration file and read back. Two confirmed selections must open the fight with
 * the chosen characters and palettes. Keys go through JogoEmTeste.Pressionar, and game state is
 * read inside Executar callbacks. The remapping test restores both the in-memory bindings and the
 * file in a finally.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;
using Zalvovo.TrafMinimal;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.Tests.Jogo
{
    /// <summary>
    /// xUnit runs classes that share a collection one after another, not in parallel.
    /// </summary>
    [Collection(ColecaoJogo.Nome)]
    public class TelasTests
    {
        private static string TelaAtual()
        {
            return JogoEmTeste.Executar(j => SystemsManager.Get<GerenciadorTelas>().TelaAtual.Id);
        }

        private static void IrParaTitulo()
        {
            JogoEmTeste.Executar(j => SystemsManager.Get<GerenciadorTelas>().TrocarTela("TelaTitulo"));
            // Three frames let the switch take effect before a test reads the screen or presses
            // keys.
            JogoEmTeste.EsperarFrames(3);
        }

        [Fact]
        public void OJogoIniciaComTodasAsTelasInicializadasEChegaAoTitulo()
        {
            // Uma tela sem Initialize falha ao ser reiniciada, atualizada ou desenhada (a TelaLuta é aberta pela seleção).
            foreach (string id in new[] { "TelaAviso", "TelaCreditos", "TelaZalvovo", "TelaZenneZa", "TelaInstrucoes",
                                          "TelaSelecaoAntiga", "TelaSelecao", "TelaConfiguracao", "TelaTitulo" })
            {
                JogoEmTeste.Executar(j => SystemsManager.Get<GerenciadorTelas>().TrocarTela(id));
                JogoEmTeste.EsperarFrames(3);
                Assert.Equal(id, TelaAtual());
            }
        }

        [Fact]
        public void TituloAbreSelecaoComMusicaEConfiguracao()
        {
            IrParaTitulo();
            JogoEmTeste.Pressionar("space");
            Assert.Equal("TelaSelecao", TelaAtual());
            // musicaAtual is a private field of TocadorMusicas, read through reflection on the
            // instance taken from Servicos.
            var musica = (SoundEffectInstance)typeof(TocadorMusicas).GetField("musicaAtual", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(JogoEmTeste.Executar(j => Servicos.Get<TocadorMusicas>()));
            Assert.Equal(SoundState.Playing, JogoEmTeste.Executar(j => musica.State));
            JogoEmTeste.Pressionar("Escape");
            Assert.Equal("TelaTitulo", TelaAtual());

            JogoEmTeste.Pressionar("c");
            Assert.Equal("TelaConfiguracao", TelaAtual());
            JogoEmTeste.Pressionar("Escape");
            Assert.Equal("TelaTitulo", TelaAtual());

            // The Start key of player one opens selection from the title, just as space does.
            JogoEmTeste.Pressionar("x"); // Start do jogador um
            Assert.Equal("TelaSelecao", TelaAtual());
        }

        [Fact]
        public void TeclasRemapeadasSaoSalvasELidasDeNovo()
        {
            // The configuration file is backed up first, overwriting any older backup, so the
            // finally can put it back.
            string copia = Diretorio.XmlConfiguracoes + ".copia";
            File.Copy(Diretorio.XmlConfiguracoes, copia, true);
            var controle = JogoEmTeste.Executar(j => SystemsManager.Get<GerenciadorJogadores>().JogadorUm.GerenciadorControleJogador.ControleJogador);
            // The dictionary is copied so the original bindings survive the remapping and can be
            // written back.
            var originais = JogoEmTeste.Executar(j => new Dictionary<Comando, Entrada>(controle.EntradasPorComando));
            try
            {
                IrParaTitulo();
                JogoEmTeste.Pressionar("c");
                // After F1 the five keys are assigned in the order Cima, Tras, Baixo, Frente,
                // Traf, as the expected map below shows.
                JogoEmTeste.Pressionar("F1");
                foreach (string tecla in new[] { "i", "j", "k", "n", "u" })
                {
                    JogoEmTeste.Pressionar(tecla);
                }

                var esperadas = new Dictionary<Comando, Keys>
                {
                    { Comando.Cima, Keys.I }, { Comando.Tras, Keys.J }, { Comando.Baixo, Keys.K }, { Comando.Frente, Keys.N }, { Comando.Traf, Keys.U }
                };
                // Loading the file again proves the new keys were saved, not only changed in
                // memory.
                ControleJogador lido = JogoEmTeste.Executar(j => ProcessadorXmlControleJogador.Carregar(Diretorio.XmlConfiguracoes,
                    PlayerIndex.One, SystemsManager.Get<GerenciadorDispositivosEntrada>()));
                foreach (var esperada in esperadas)
                {
                    Assert.Equal(esperada.Value, controle.EntradasPorComando[esperada.Key].EnumEntrada);
                    Assert.Equal(esperada.Value, lido.EntradasPorComando[esperada.Key].EnumEntrada);
                }
                // Start was not remapped, so X must still be read for it.
                Assert.Equal(Keys.X, lido.EntradasPorComando[Comando.Start].EnumEntrada);

                JogoEmTeste.Pressionar("Escape");
                Assert.Equal("TelaTitulo", TelaAtual());
            }
            finally
            {
                JogoEmTeste.Executar(j =>
                {
                    foreach (var original in originais) controle.EntradasPorComando[original.Key] = original.Value;
                });
                // The backup overwrites the changed file and is then deleted.
                File.Copy(copia, Diretorio.XmlConfiguracoes, true);
                File.Delete(copia);
            }
        }

        [Fact]
        public void DuasSelecoesConfirmadasAbremALutaComPersonagensEPaletas()
        {
            IrParaTitulo();
            JogoEmTeste.Pressionar("Return");
            Assert.Equal("TelaSelecao", TelaAtual());
            var telaSelecao = JogoEmTeste.Executar(j => Servicos.Get<TelaSelecao>());
            JogoEmTeste.Executar(j =>
            {
                telaSelecao.SelecaoPersonagemEsquerda.IndicePersonagemSelecionado = 0;
                // Indices 0 and 3 are set directly, so the key presses below must move them to 1
                // and 2.
                telaSelecao.SelecaoPersonagemDireita.IndicePersonagemSelecionado = 3;
            });
            int paletaUm = JogoEmTeste.Executar(j => telaSelecao.SelecaoPersonagemEsquerda.IndicePaletaSelecionada);
            int paletaDois = JogoEmTeste.Executar(j => telaSelecao.SelecaoPersonagemDireita.IndicePaletaSelecionada);
            int paletasLucy = JogoEmTeste.Executar(j => Servicos.Get<ContainerDepositos>().Paletas8Bits("Lucy").PaletasOriginais.Length);
            int paletasLourenco = JogoEmTeste.Executar(j => Servicos.Get<ContainerDepositos>().Paletas8Bits("Lourenco").PaletasOriginais.Length);

            JogoEmTeste.Pressionar("d", "Left"); // jogador um: LucyB -> Lucy; jogador dois: Cristiano -> Lourenço
            // The expected palette is the next one, wrapping around. For example, palette 3 of 4
            // becomes 0.
            JogoEmTeste.Pressionar("s", "Down"); // paleta seguinte
            Assert.Equal(1, JogoEmTeste.Executar(j => telaSelecao.SelecaoPersonagemEsquerda.IndicePersonagemSelecionado));
            Assert.Equal(2, JogoEmTeste.Executar(j => telaSelecao.SelecaoPersonagemDireita.IndicePersonagemSelecionado));
            // f and l confirm both selections; the wait allows for the screen change and the fight
            // intro.
            JogoEmTeste.Pressionar("f", "l");

            JogoEmTeste.EsperarAte(j => Servicos.Get<TelaLuta>().Estado == EstadoLuta.Luta
                                        && SystemsManager.Get<GerenciadorTelas>().TelaAtual is TelaLuta, 3000, "a luta");
            var telaLuta = JogoEmTeste.Executar(j => Servicos.Get<TelaLuta>());
            Assert.Equal("PersonagemLucy", JogoEmTeste.Executar(j => telaLuta.PersonagemUm.GetType().Name));
            Assert.Equal("PersonagemLourenco", JogoEmTeste.Executar(j => telaLuta.PersonagemDois.GetType().Name));
            Assert.Equal((paletaUm + 1) % paletasLucy, JogoEmTeste.Executar(j => telaLuta.PersonagemUm.Sprite.ControladorPaletas.IndiceAtual));
            Assert.Equal((paletaDois + 1) % paletasLourenco, JogoEmTeste.Executar(j => telaLuta.PersonagemDois.Sprite.ControladorPaletas.IndiceAtual));
        }
    }
}
