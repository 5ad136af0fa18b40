/*
 * Tests command-sequence detection against Lucy's real sequence file. Each check builds a command
 * buffer by hand, runs a fresh ControladorSequencias once at the given frame and asks whether one
 * sequence fired. Cases cover step order, timing windows, a forbidden command in between, swapping
 * Frente and Tras when facing left, and a malformed file.
 */
using System;
using System.IO;
using Xunit;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias;

namespace Zalvovo.Tests.Engine
{
    public class SequenciaTests
    {
        /// <summary>
        /// Climbs four folders up from the test binary folder, so the path depends on the depth of
        /// the build output.
        /// </summary>
        private static readonly string PathSequenciasLucy = Path.Combine(AppContext.BaseDirectory,
            "..", "..", "..", "..", "003_Personagens", "Conteudo", "Dados", "Sequencias", "Lucy.xml.sequencias");

        // Cada comando é pressionado no seu frame e solto dois frames depois, salvo os que ficam segurados.
        private static bool Acionada(string idSequencia, long frameAtual, bool inverter, Comando[] segurados, params (Comando, long)[] pressionados)
        {
            var buffer = new BufferComandosExecutados(30);
            foreach (var segurado in segurados)
                buffer.Adicionar(new ComandoExecutado(segurado, 0));
            foreach (var (comando, frame) in pressionados)
            {
                buffer.Adicionar(new ComandoExecutado(comando, frame));
                buffer.Liberar(comando, frame + 2);
            }

            // A new controller and a fresh load per call keep state from carrying over between
            // checks.
            var controlador = new ControladorSequencias(ProcessadorXmlDepositoSequencias.Carregar(PathSequenciasLucy));
            controlador.Update(buffer, frameAtual);
            return controlador.SequenciaEstaAcionada(idSequencia, inverter);
        }

        [Fact]
        public void PassosEmOrdemDentroDasJanelasAcionamESemOrdemOuAtrasadosNao()
        {
            var nenhum = new Comando[0];
            // Only the first case fires. The others swap the order of Traf and the second Baixo,
            // leave 36 frames between the two Baixo presses, or check at frame 40, which is 20
            // frames after Traf.
            Assert.True(Acionada("BaixoBaixoTraf", 22, false, nenhum, (Comando.Baixo, 10), (Comando.Baixo, 16), (Comando.Traf, 20)));
            Assert.False(Acionada("BaixoBaixoTraf", 22, false, nenhum, (Comando.Baixo, 10), (Comando.Traf, 16), (Comando.Baixo, 20)));
            Assert.False(Acionada("BaixoBaixoTraf", 52, false, nenhum, (Comando.Baixo, 10), (Comando.Baixo, 46), (Comando.Traf, 50)));
            Assert.False(Acionada("BaixoBaixoTraf", 40, false, nenhum, (Comando.Baixo, 10), (Comando.Baixo, 16), (Comando.Traf, 20)));
        }

        [Fact]
        public void ComandoProibidoNoCaminhoQuebraASequencia()
        {
            // Same timing as the firing case, but a Cima at frame 13 between the Baixo presses
            // breaks the sequence.
            Assert.False(Acionada("BaixoBaixoTraf", 22, false, new Comando[0], (Comando.Baixo, 10), (Comando.Cima, 13), (Comando.Baixo, 16), (Comando.Traf, 20)));
        }

        [Fact]
        public void ViradoParaEsquerdaTrocaFrenteETrasSoQuandoASequenciaConsideraOLado()
        {
            var tras = new[] { Comando.Tras };
            // With inverter set, a held Tras counts as Frente, so FrenteTraf fires; without
            // inverter, or with Frente held, it does not.
            Assert.True(Acionada("FrenteTraf", 21, true, tras, (Comando.Traf, 20)));
            Assert.False(Acionada("FrenteTraf", 21, false, tras, (Comando.Traf, 20)));
            Assert.False(Acionada("FrenteTraf", 21, true, new[] { Comando.Frente }, (Comando.Traf, 20)));
            // With inverter set, holding Cima and Tras fires SegurarCimaEsquerda, while holding
            // Cima and Frente does not.
            Assert.True(Acionada("SegurarCimaEsquerda", 21, true, new[] { Comando.Cima, Comando.Tras }));
            Assert.False(Acionada("SegurarCimaEsquerda", 21, true, new[] { Comando.Cima, Comando.Frente }));
        }

        [Fact]
        public void ArquivoMalFormadoLevantaExcecaoDoLeitor()
        {
            string path = Path.GetTempFileName();
            // The Sequencia element carries only two attributes, so the reader lacks one it needs
            // and throws.
            File.WriteAllText(path, "<DepositoSequencias><Sequencias><Sequencia ConsideraLadoHorizontal=\"true\" FramesParaEsperar=\"4\" /></Sequencias></DepositoSequencias>");
            try
            {
                Assert.Throws<AtributoInexistenteException>(() => ProcessadorXmlDepositoSequencias.Carregar(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
