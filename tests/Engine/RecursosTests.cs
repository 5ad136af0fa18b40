/*
 * Tests the resource manager and drawing on a real GraphicsDevice, running each test body on the
 * game under test. Textures are built from color arrays, and Desenhar renders into an off-screen
 * target and reads the pixels back, so each test compares exact colors. The cases are a PNG whose
 * key color turns transparent, a .plt palette, an .ogg sound, a sprite mirrored around its origin,
 * and the palette shader mapping indexed pixels to palette colors.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
using Zalvovo.Engine.Recursos;

namespace Zalvovo.Tests.Engine
{
    // Run under xvfb-run -a: the game under test owns the real GraphicsDevice on its own thread (MonoGame's GL thread).
    internal static class DispositivoGraficoTeste
    {
        /// <summary>Executa na thread do jogo em teste, com o seu GraphicsDevice.</summary>
        public static void Executar(Action<Game> acao)
        {
            Jogo.JogoEmTeste.Executar(jogo => acao(jogo));
        }

        /// <summary>
        /// CallerFilePath makes the compiler pass the caller's source file path, so Pasta() gives
        /// the folder of the test sources, where Dados/bip.ogg lives.
        /// </summary>
        public static string Pasta([CallerFilePath] string arquivo = "")
        {
            return Path.GetDirectoryName(arquivo);
        }
    }

    [Collection(Jogo.ColecaoJogo.Nome)]
    public class RecursosTests
    {
        private static readonly Color Chave = new Color(0, 255, 0);

        private static GerenciadorRecursos NovoGerenciador(Game jogo)
        {
            // Each test gets its own manager, with pure green as the key color.
            return new GerenciadorRecursos(jogo.Services, jogo.GraphicsDevice) { PodeCarregarTexturasPeloArquivoOriginal = true, CorChave = Chave };
        }

        /// <summary>
        /// pixels must hold exactly largura × altura colors, row by row, or SetData throws.
        /// </summary>
        private static Texture2D Textura(GraphicsDevice dispositivo, int largura, int altura, params Color[] pixels)
        {
            var textura = new Texture2D(dispositivo, largura, altura);
            textura.SetData(pixels);
            return textura;
        }

        /// <summary>
        /// The target starts transparent, Opaque blending writes colors and alpha unchanged, and
        /// PointClamp avoids blending neighbouring pixels, so the read-back is exact. The target is
        /// unbound before GetData, and both objects are disposed.
        /// </summary>
        private static Color[] Desenhar(GraphicsDevice dispositivo, int largura, int altura, Action<SpriteBatch> desenho)
        {
            using (var alvo = new RenderTarget2D(dispositivo, largura, altura))
            using (var spriteBatch = new SpriteBatch(dispositivo))
            {
                dispositivo.SetRenderTarget(alvo);
                dispositivo.Clear(Color.Transparent);
                // Immediate mode draws each call at once, so an effect pass applied inside desenho
                // stays active for the Draw that follows it.
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque, SamplerState.PointClamp);
                desenho(spriteBatch);
                spriteBatch.End();
                dispositivo.SetRenderTarget(null);
                var pixels = new Color[largura * altura];
                alvo.GetData(pixels);
                return pixels;
            }
        }

        [Fact]
        public void PngComCorChaveCarregaComEssesPixelsTransparentes()
        {
            DispositivoGraficoTeste.Executar(jogo =>
            {
                string caminho = Path.Combine(Path.GetTempPath(), "recursos-teste-chave.png");
                // A 2×1 image: key green on the left, red on the right.
                using (Texture2D original = Textura(jogo.GraphicsDevice, 2, 1, Chave, Color.Red))
                using (FileStream arquivo = File.Create(caminho))
                {
                    original.SaveAsPng(arquivo, 2, 1);
                }

                var gerenciador = NovoGerenciador(jogo);
                // The path is handed over with backslashes, so loading also covers that separator.
                Texture2D textura = gerenciador.Load<Texture2D>(caminho.Replace('/', '\\'));
                var pixels = new Color[2];
                textura.GetData(pixels);

                // The key pixel becomes fully transparent while the other pixel keeps its color.
                Assert.Equal(Color.Transparent, pixels[0]);
                Assert.Equal(Color.Red, pixels[1]);
            });
        }

        [Fact]
        public void PaletaPltEOggCarregam()
        {
            DispositivoGraficoTeste.Executar(jogo =>
            {
                string caminho = Path.Combine(Path.GetTempPath(), "recursos-teste.plt");
                // Same layout as the palette controller test's files, but with a leading byte 0
                // and 16 zero bytes, and real colors instead of zeros.
                using (var escritor = new BinaryWriter(File.Create(caminho)))
                {
                    escritor.Write((byte)0);
                    escritor.Write(new byte[16]);
                    escritor.Write((byte)15);
                    escritor.Write(1);
                    escritor.Write(256);
                    escritor.Write((byte)15);
                    for (int i = 0; i < 256; i++) escritor.Write(new Color(i, 255 - i, 7, 255).PackedValue);
                    escritor.Write((byte)11);
                }

                var gerenciador = NovoGerenciador(jogo);
                var cores = new Color[256];
                gerenciador.Load<Paleta8Bits>(caminho).TexturaViradaParaDireita.GetData(cores);
                // Entry i was written as (i, 255 − i, 7, 255), so entry 200 reads (200, 55, 7,
                // 255).
                Assert.Equal(new Color(200, 55, 7, 255), cores[200]);

                SoundEffect som = gerenciador.Load<SoundEffect>(Path.Combine(DispositivoGraficoTeste.Pasta(), "Dados", "bip.ogg"));
                // A small tolerance around the expected quarter second.
                Assert.InRange(som.Duration.TotalSeconds, 0.24, 0.26);
            });
        }

        [Fact]
        public void DesenharSpriteViradoParaEsquerdaEspelhaSobreAOrigem()
        {
            DispositivoGraficoTeste.Executar(jogo =>
            {
                GraphicsDevice dispositivo = jogo.GraphicsDevice;
                var sheet = new SpriteSheet("1", "teste.png");
                // Textura is set by reflection, which gives the sheet a texture without any image
                // file.
                typeof(SpriteSheet).GetProperty("Textura").SetValue(sheet, Textura(dispositivo, 3, 1, Color.Red, Color.Lime, Color.Blue));
                // A 3-pixel cell with its origin on the middle pixel.
                Celula celula = sheet.CriarCelula("1", new Rectangle(0, 0, 3, 1), new Vector2(1, 0));
                var renderizador = new Renderizador2D();

                Color[] direita = Desenhar(dispositivo, 8, 1, spriteBatch =>
                {
                    Servicos.Set(spriteBatch);
                    Servicos.Set(dispositivo);
                    renderizador.Initialize();
                    renderizador.DesenharSprite(celula, celula.OrigemPadrao, 1, SpriteEffects.None, TipoRotacao.Nula, new Vector2(4, 0), true, Color.White);
                });
                Color[] esquerda = Desenhar(dispositivo, 8, 1, spriteBatch =>
                {
                    // Desenhar creates a new SpriteBatch each time, so it is registered again and
                    // the renderer is reinitialized; the device registered earlier is unchanged.
                    Servicos.Set(spriteBatch);
                    renderizador.Initialize();
                    renderizador.DesenharSprite(celula, celula.OrigemPadrao, 1, SpriteEffects.None, TipoRotacao.Nula, new Vector2(4, 0), false, Color.White);
                });

                // Cell pixel u lands on 4 + (u - 1) facing right and on 4 - (u - 1) - 1 facing left.
                Assert.Equal(new[] { Color.Red, Color.Lime, Color.Blue }, new[] { direita[3], direita[4], direita[5] });
                Assert.Equal(new[] { Color.Blue, Color.Lime, Color.Red }, new[] { esquerda[2], esquerda[3], esquerda[4] });
                // Facing left the image spans columns 2 to 4, not 3 to 5, so column 5 stays empty:
                // mirroring shifts the image one pixel to the left.
                Assert.Equal(Color.Transparent, esquerda[5]);
            });
        }

        [Fact]
        public void EfeitoColoreOPixelIndexadoComACorDaPaleta()
        {
            DispositivoGraficoTeste.Executar(jogo =>
            {
                GraphicsDevice dispositivo = jogo.GraphicsDevice;
                // Reaches the game's shader from the test sources folder and loads it without an
                // extension.
                string caminhoEfeito = Path.Combine(DispositivoGraficoTeste.Pasta(), "..", "..", "003_Personagens", "Conteudo", "Efeitos", "e_AplicaPaleta");
                Effect aplicaPaleta = NovoGerenciador(jogo).Load<Effect>(caminhoEfeito);

                var cores = new Color[256];
                // Only entries 3 and 7 get colors; the rest keep their default value.
                cores[3] = new Color(10, 200, 30);
                cores[7] = new Color(250, 0, 100);
                Texture2D paleta = Textura(dispositivo, 256, 1, cores);
                // Each sprite pixel holds its palette index in all three channels.
                Texture2D sprite = Textura(dispositivo, 2, 1, new Color(3, 3, 3), new Color(7, 7, 7));

                Color[] pixels = Desenhar(dispositivo, 2, 1, spriteBatch =>
                {
                    // The parameter is set and the pass applied after Begin, so the Immediate
                    // batch draws the sprite with this pass.
                    aplicaPaleta.Parameters["PaletaAtual"].SetValue(paleta);
                    aplicaPaleta.Techniques[0].Passes[0].Apply();
                    spriteBatch.Draw(sprite, Vector2.Zero, Color.White);
                });

                Assert.Equal(cores[3], pixels[0]);
                Assert.Equal(cores[7], pixels[1]);
            });
        }
    }
}
