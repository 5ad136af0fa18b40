/*
 * Tests player input by loading the game's own Configuracoes.xml into a ControleJogador and
 * driving it with hand-made keyboard states, one per frame. It checks four things: the difference
 * between a command pressed this frame and one held; the record of executed commands with their
 * press and release frames; the fixed-size buffer dropping its oldest entries; and that saving one
 * player's mapping and reading it back gives the same bindings.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;

namespace Zalvovo.Tests.Engine
{
    public class EntradaTests
    {
        /// <summary>
        /// Climbs from the test binary folder until an ancestor holds the game's configuration
        /// file; if none does, Parent reaches null and the loop throws.
        /// </summary>
        private static string ConfiguracoesDoJogo()
        {
            var pasta = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(pasta.FullName, "003_Personagens", "Conteudo", "Dados", "Configuracoes.xml")))
                pasta = pasta.Parent;
            return Path.Combine(pasta.FullName, "003_Personagens", "Conteudo", "Dados", "Configuracoes.xml");
        }

        [Fact]
        public void TeclaPressionadaAcionaSeuComandoEFoiPressionadaAgoraSoNoFrameEmQueDesce()
        {
            var gerenciadorDispositivos = new GerenciadorDispositivosEntrada(0);
            DispositivoTeclado teclado = gerenciadorDispositivos.DispositivoTeclado;
            ControleJogador controle = ProcessadorXmlControleJogador.Carregar(ConfiguracoesDoJogo(), PlayerIndex.One, gerenciadorDispositivos);
            var gerenciadorControle = new GerenciadorControleJogador(controle, 10);

            // The key is read from the loaded mapping, so the test follows whatever key the
            // configuration binds to Traf.
            Keys teclaTraf = (Keys)controle.EntradasPorComando[Comando.Traf].EnumEntrada;
            var solto = new KeyboardState();
            var pressionado = new KeyboardState(teclaTraf);
            // Released, pressed, pressed, released: pressed-now is true only on frame 1, when the
            // key goes down, and held is true on frames 1 and 2.
            KeyboardState[] frames = { solto, pressionado, pressionado, solto };
            bool[] agoraEsperado = { false, true, false, false };
            bool[] seguradoEsperado = { false, true, true, false };

            for (int frame = 0; frame < frames.Length; frame++)
            {
                // The keyboard takes this frame's state before the controller updates with the
                // same frame number.
                teclado.Update(frames[frame]);
                gerenciadorControle.Update(frame);

                Assert.Equal(agoraEsperado[frame], controle.ComandosForamPressionadosAgora(Comando.Traf));
                Assert.Equal(seguradoEsperado[frame], controle.ComandosEstaoPressionados(Comando.Traf));
                Assert.False(controle.ComandosEstaoPressionados(Comando.Frente));
                // A combination reports false when only one of its commands is held.
                Assert.False(controle.ComandosEstaoPressionados(Comando.Traf | Comando.Frente));
            }

            // The single press is recorded once, pressed at frame 1 and released at frame 3, the
            // first frame the key is seen up, and nothing is left pending.
            ComandoExecutado executado = Assert.Single(gerenciadorControle.BufferComandosExecutados.Todos);
            Assert.Equal(Comando.Traf, executado.Comando);
            Assert.Equal(1, executado.FramePressionado);
            Assert.Equal(3, executado.FrameLiberado);
            Assert.Empty(gerenciadorControle.BufferComandosExecutados.AindaPressionados);
        }

        [Fact]
        public void BufferGuardaOsUltimosComandosEmOrdemEDescartaOsMaisAntigos()
        {
            var buffer = new BufferComandosExecutados(3);
            Comando[] comandos = { Comando.Baixo, Comando.Frente, Comando.Traf, Comando.Cima, Comando.Tras };
            for (int frame = 0; frame < comandos.Length; frame++)
                buffer.Adicionar(new ComandoExecutado(comandos[frame], frame));

            var guardados = new List<Comando>();
            foreach (ComandoExecutado comandoExecutado in buffer.Todos)
                guardados.Add(comandoExecutado.Comando);

            Assert.Equal(new[] { Comando.Traf, Comando.Cima, Comando.Tras }, guardados);
        }

        [Fact]
        public void ControlesSalvosELidosDeVoltaTemOMesmoMapeamento()
        {
            // Works on a temporary copy so saving never writes to the game's configuration file.
            string arquivo = Path.GetTempFileName();
            File.Copy(ConfiguracoesDoJogo(), arquivo, true);
            var gerenciadorDispositivos = new GerenciadorDispositivosEntrada(0);
            ControleJogador controle = ProcessadorXmlControleJogador.Carregar(arquivo, PlayerIndex.Two, gerenciadorDispositivos);
            controle.EntradasPorComando[Comando.Cima] = new EntradaTeclado(Keys.I, gerenciadorDispositivos.DispositivoTeclado);
            controle.AtalhosPorComando[Comando.Frente | Comando.Traf] = new EntradaTeclado(Keys.K, gerenciadorDispositivos.DispositivoTeclado);

            // Only player Two is saved; reading player One from the same file must still give its
            // own, different mapping.
            ProcessadorXmlControleJogador.Salvar(arquivo, PlayerIndex.Two, controle);
            ControleJogador lido = ProcessadorXmlControleJogador.Carregar(arquivo, PlayerIndex.Two, gerenciadorDispositivos);
            ControleJogador outroJogador = ProcessadorXmlControleJogador.Carregar(arquivo, PlayerIndex.One, gerenciadorDispositivos);
            // The file is deleted before any assertion, so a failing check leaves no file behind.
            File.Delete(arquivo);

            Assert.Equal(PlayerIndex.Two, lido.IndiceJogador);
            Assert.Equal(Mapeamento(controle.EntradasPorComando), Mapeamento(lido.EntradasPorComando));
            Assert.Equal(Mapeamento(controle.AtalhosPorComando), Mapeamento(lido.AtalhosPorComando));
            Assert.Equal(Keys.I, lido.EntradasPorComando[Comando.Cima].EnumEntrada);
            Assert.NotEqual(Mapeamento(lido.EntradasPorComando), Mapeamento(outroJogador.EntradasPorComando));
        }

        /// <summary>
        /// Loaded entries are new objects, so each one is reduced to "TypeName:EnumEntrada" (for
        /// example, "EntradaTeclado:I"), with null kept as null, so that mappings are compared by
        /// value.
        /// </summary>
        private static Dictionary<Comando, string> Mapeamento(IDictionary<Comando, Entrada> entradasPorComando)
        {
            var mapeamento = new Dictionary<Comando, string>();
            foreach (KeyValuePair<Comando, Entrada> entrada in entradasPorComando)
                mapeamento[entrada.Key] = entrada.Value == null ? null : entrada.Value.GetType().Name + ":" + entrada.Value.EnumEntrada;
            return mapeamento;
        }
    }
}
