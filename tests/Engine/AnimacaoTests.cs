/*
 * Tests animation loading and playback by writing small XML documents to temporary files, loading
 * them through the XML processors and stepping the controllers frame by frame. Keyframes sit in
 * the first layer of the middle plane, and Tocar records which cell each frame shows, so the
 * expected arrays pair frame numbers with cell ids. Other tests read collision-box parameters and
 * sprite sheet cells, and cycle through palettes built from binary .plt files. The palette test
 * runs on the game under test, which is why the class joins that shared collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Xunit;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.Paletas;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.Engine.Recursos;

namespace Zalvovo.Tests.Engine
{
    [Collection(Jogo.ColecaoJogo.Nome)]
    public class AnimacaoTests
    {
        /// <summary>
        /// Each animation built here has empty back and front planes, so only the middle or
        /// collision plane holds keyframes.
        /// </summary>
        private const string PlanosVazios = "<PlanoTras><Camadas/></PlanoTras><PlanoFrente><Camadas/></PlanoFrente>";

        /// <summary>
        /// Builds one keyframe that covers duracao frames from frameInicial and shows cell idCelula
        /// of sheet 1, unmirrored and unrotated; for example, Quadro(3, 3, "b") covers frames 3 to
        /// 5.
        /// </summary>
        private static string Quadro(int frameInicial, int duracao, string idCelula)
        {
            return "<QuadroChave FrameInicial='" + frameInicial + "' DuracaoFrames='" + duracao + "' TipoEspelhamento='None' TipoRotacao='Nula'>"
                   + "<ReferenciaCelula IdCelula='" + idCelula + "' IdSpriteSheet='1'/></QuadroChave>";
        }

        /// <summary>
        /// loop is inserted verbatim; passing string.Empty yields an animation with no Loop
        /// element.
        /// </summary>
        private static string AnimacaoXml(string id, string loop, params string[] quadros)
        {
            return "<Animacao Id='" + id + "'>" + loop + PlanosVazios + "<PlanoMeio><Camadas><Camada><QuadrosChave>" + string.Concat(quadros)
                   + "</QuadrosChave></Camada></Camadas></PlanoMeio><PlanoCaixaColisao><Camadas/></PlanoCaixaColisao></Animacao>";
        }

        /// <summary>
        /// A new GUID-named folder per call keeps same-named files from different tests apart;
        /// nothing here deletes them.
        /// </summary>
        private static string EscreverTemporario(string nome, string conteudo)
        {
            string pasta = Path.Combine(Path.GetTempPath(), "AnimacaoTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            string caminho = Path.Combine(pasta, nome);
            File.WriteAllText(caminho, conteudo);
            return caminho;
        }

        private static DepositoAnimacoes Carregar(params string[] animacoes)
        {
            string xml = "<DepositoAnimacoes><Animacoes>" + string.Concat(animacoes) + "</Animacoes></DepositoAnimacoes>";
            return ProcessadorXmlDepositoAnimacoes.Carregar(EscreverTemporario("teste.xml.animacoes", xml));
        }

        /// <summary>
        /// Calls Update before reading, so the first entry is the frame reached after one update.
        /// Each entry joins the frame number to its cell id; for example, "3b" means frame 3 shows
        /// cell b.
        /// </summary>
        private static List<string> Tocar(ControladorAnimacoes controlador, int updates)
        {
            var celulas = new List<string>();
            var camada = (CamadaAnimacao)controlador.AnimacaoAtual.PlanoMeio.Camadas[0];
            for (int i = 0; i < updates; i++)
            {
                controlador.Update();
                celulas.Add(controlador.FrameAtual + camada.QuadroChavePorFrame(controlador.FrameAtual).ReferenciaCelula.IdCelula);
            }
            return celulas;
        }

        [Fact]
        public void AnimacaoTocaOsQuadrosChavePelasDuracoesEVoltaComoOLoopDiz()
        {
            DepositoAnimacoes deposito = Carregar(
                AnimacaoXml("Anda", "<Loop Tipo='Circular' FrameInicio='3'/>", Quadro(1, 2, "a"), Quadro(3, 3, "b")),
                AnimacaoXml("Respira", "<Loop Tipo='Pendular' FrameInicio='2'/>", Quadro(1, 1, "a"), Quadro(2, 1, "b"), Quadro(3, 1, "c"), Quadro(4, 1, "d")));
            var controlador = new ControladorAnimacoes(deposito);

            controlador.TrocarAnimacao("Anda");
            // The last keyframe starts at 3 and lasts 3 frames, so the animation spans frames 1 to
            // 5.
            Assert.Equal(5, controlador.AnimacaoAtual.DuracaoFrames);
            // Circular loop from frame 3: after frame 5 playback jumps back to 3, so frames 1 and
            // 2 play only once.
            Assert.Equal(new[] { "1a", "2a", "3b", "4b", "5b", "3b", "4b", "5b", "3b" }, Tocar(controlador, 9));

            controlador.TrocarAnimacao("Respira", false, 0);
            // Pendular loop from frame 2: playback climbs to 4, falls back to 2, then climbs
            // again, and frame 1 is never revisited.
            Assert.Equal(new[] { "1a", "2b", "3c", "4d", "3c", "2b", "3c", "4d", "3c" }, Tocar(controlador, 9));
            Assert.True(controlador.TocandoAnimacao);
        }

        [Fact]
        public void AnimacaoSemLoopEncerraDepoisDoUltimoFrame()
        {
            var controlador = new ControladorAnimacoes(Carregar(AnimacaoXml("Soco", string.Empty, Quadro(1, 1, "a"), Quadro(2, 2, "b"))));
            var trocas = 0;
            controlador.TrocouAnimacao += (sender, e) => trocas++;

            controlador.TrocarAnimacao("Soco");
            // Without a loop the last frame, 3, shows for one update while the animation still
            // counts as playing.
            Assert.Equal(new[] { "1a", "2b", "3b" }, Tocar(controlador, 3));
            Assert.True(controlador.TocandoAnimacao);
            Assert.False(controlador.AnimacaoEncerrada);

            // The next update keeps frame 3 but now marks the animation as ended and no longer
            // playing.
            controlador.Update();
            Assert.Equal(3, controlador.FrameAtual);
            Assert.True(controlador.AnimacaoEncerrada);
            Assert.False(controlador.TocandoAnimacao);

            // After ReiniciarAnimacao(true, 1) and one update the frame is back at 1, yet
            // TocandoAnimacao stays false. The count of 1 shows that only TrocarAnimacao raised
            // TrocouAnimacao.
            controlador.ReiniciarAnimacao(true, 1);
            controlador.Update();
            Assert.Equal(1, controlador.FrameAtual);
            Assert.False(controlador.TocandoAnimacao);
            Assert.Equal(1, trocas);
        }

        [Fact]
        public void CamadaDeCaixaDeColisaoDevolveSeusParametros()
        {
            // One collision layer with layer-level parameters Dano and Baixo, a 30 by 40 box with
            // its own Tipo parameter on frames 1 to 2, and a zero-size box on frame 3.
            string caixas = "<PlanoCaixaColisao><Camadas><Camada><Parametros><Parametro Nome='Dano' Valor='12'/><Parametro Nome='Baixo' Valor='true'/></Parametros>"
                            + "<QuadrosChave><QuadroChave FrameInicial='1' DuracaoFrames='2' CorR='255' CorG='0' CorB='0' Largura='30' Altura='40'>"
                            + "<Origem X='15' Y='40'/><Parametros><Parametro Nome='Tipo' Valor='Ataque'/></Parametros></QuadroChave>"
                            + "<QuadroChave FrameInicial='3' DuracaoFrames='1' CorR='0' CorG='0' CorB='0' Largura='0' Altura='0'><Origem X='0' Y='0'/></QuadroChave>"
                            + "</QuadrosChave></Camada></Camadas></PlanoCaixaColisao>";
            string xml = "<Animacao Id='Golpe'>" + PlanosVazios + "<PlanoMeio><Camadas/></PlanoMeio>" + caixas + "</Animacao>";

            Animacao animacao = Carregar(xml).ObterAnimacao("Golpe");
            var camada = (CamadaCaixaColisao)animacao.PlanoCaixaColisao.Camadas[0];

            // Parameter values come back as the raw strings, and an unknown name gives null.
            Assert.Equal("12", camada.GetParametro("Dano"));
            Assert.Equal("true", camada.GetParametro("Baixo"));
            Assert.Null(camada.GetParametro("Forca"));
            // Frame 2 falls inside the first keyframe, which spans frames 1 and 2.
            QuadroChaveCaixaColisao caixa = camada.QuadroChavePorFrame(2);
            Assert.Equal("Ataque", caixa.GetParametro("Tipo"));
            Assert.Equal(new Vector2(30, 40), caixa.Tamanho);
            Assert.Equal(new Vector2(15, 40), caixa.OrigemFinal);
            // The zero-size keyframe is still returned but reports EstaVazio; past the last
            // keyframe the lookup gives null.
            Assert.True(camada.QuadroChavePorFrame(3).EstaVazio);
            Assert.Null(camada.QuadroChavePorFrame(4));
        }

        [Fact]
        public void SpriteSheetLidaDoXmlDevolveOsRetangulosEOrigensDasCelulas()
        {
            string caminho = EscreverTemporario("Teste.xml.sheets",
                "<DepositoSpriteSheets><SpriteSheet Id='interface' Imagem='Teste.png'>"
                + "<Celula Id='108' X='4' Y='8' Largura='30' Altura='20' OrigemX='15' OrigemY='19'/>"
                + "<Celula Id='hud' X='40' Y='0' Largura='10' Altura='12'/></SpriteSheet></DepositoSpriteSheets>");

            SpriteSheet sheet = ProcessadorXmlDepositoSpriteSheets.Carregar(caminho).ObterSpriteSheet("interface");

            // The image path is resolved against the folder of the sheet file.
            Assert.Equal(Path.Combine(Path.GetDirectoryName(caminho), "Teste.png"), sheet.CaminhoImagem);
            Celula celula = sheet.ObterCelula("108");
            // X, Y, Largura and Altura become the cell's source rectangle.
            Assert.Equal(new Rectangle(4, 8, 30, 20), celula.Superficie);
            Assert.Equal(new Vector2(15, 19), celula.OrigemPadrao);
            Assert.Same(sheet, celula.SpriteSheet);
            Assert.Equal(new Rectangle(40, 0, 10, 12), sheet.ObterCelula("hud").Superficie);
            // A cell without OrigemX and OrigemY gets Vector2.Zero as its origin.
            Assert.Equal(Vector2.Zero, sheet.ObterCelula("hud").OrigemPadrao);
            Assert.Null(sheet.ObterCelula("109"));
        }

        [Fact]
        public void ControladorPaletasTrocaEmCirculoPelasPaletas()
        {
            DispositivoGraficoTeste.Executar(jogo =>
            {
                // Writes an empty file only to obtain a fresh folder for the palettes.
                string pasta = Path.GetDirectoryName(EscreverTemporario("leia.txt", string.Empty));
                foreach (string nome in new[] { "1.plt", "2.plt", "3.plt" })
                {
                    // All three files get identical bytes: byte 15, the ints 1 and 256, byte 15,
                    // 1024 zero bytes (the size of 256 four-byte colors) and byte 11. Only the
                    // number of files matters here.
                    using (var escritor = new BinaryWriter(File.Create(Path.Combine(pasta, nome))))
                    {
                        escritor.Write((byte)15);
                        escritor.Write(1);
                        escritor.Write(256);
                        escritor.Write((byte)15);
                        escritor.Write(new byte[256 * 4]);
                        escritor.Write((byte)11);
                    }
                }

                var deposito = new DepositoPaletas8Bits(pasta, string.Empty);
                deposito.LoadContent(new GerenciadorRecursos(jogo.Services, jogo.GraphicsDevice));
                Paleta8Bits[] paletas = deposito.PaletasOriginais;
                var controlador = new ControladorPaletas(deposito);

                Assert.Equal(3, paletas.Length);
                Assert.Same(paletas[0], controlador.PaletaAtual);
                // Trace: starting at index 0, two steps forward reach 2, one more wraps to 0, and
                // one step back wraps to 2.
                controlador.TrocarParaPaletaSeguinte();
                controlador.TrocarParaPaletaSeguinte();
                Assert.Same(paletas[2], controlador.PaletaAtual);
                controlador.TrocarParaPaletaSeguinte();
                Assert.Equal(0, controlador.IndiceAtual);
                controlador.TrocarParaPaletaAnterior();
                Assert.Same(paletas[2], controlador.PaletaAtual);
                // With only these three files loaded, PaletaFogoPorIndice(0) returns null.
                Assert.Null(controlador.PaletaFogoPorIndice(0));
            });
        }
    }
}
