/*
 * Loads resources by type and caches each one under its type name plus normalized path, so
 * repeated Load calls return the same object. Textures come either from compiled content or, when
 * PodeCarregarTexturasPeloArquivoOriginal is set, straight from image files with CorChave pixels
 * made transparent; only the latter are kept in TexturasCarregadas and announced through
 * CarregouNovaTextura, and announcing starts only after IniciarCarregamento. Sounds are decoded
 * from Ogg Vorbis into 16-bit PCM, while fonts and effects go through the ContentManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using NVorbis;
using Zalvovo.Engine.CsVorbis;

namespace Zalvovo.Engine.Recursos
{
    /// <summary>
    /// Carrega texturas dos arquivos originais, paletas, sons .ogg e o conteúdo compilado (fontes e efeitos), guardando cada recurso pelo caminho.
    /// </summary>
    public class GerenciadorRecursos
    {
        private readonly GraphicsDevice graphicsDevice;
        private readonly ContentManager contentManager;
        private readonly Dictionary<string, object> recursosPorCaminho = new Dictionary<string, object>();
        private readonly List<Texture2D> texturasCarregadas = new List<Texture2D>();
        private bool carregamentoIniciado;

        public bool PodeCarregarTexturasPeloArquivoOriginal { get; set; }

        public Color CorChave { get; set; }

        public IList<Texture2D> TexturasCarregadas
        {
            get { return texturasCarregadas; }
        }

        public event EventHandler<TexturaCarregadaArgs> CarregouNovaTextura;

        public GerenciadorRecursos(IServiceProvider serviceProvider, GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;
            // The content root is the working directory; CaminhoConteudo turns paths into names
            // relative to it.
            contentManager = new ContentManager(serviceProvider, Directory.GetCurrentDirectory());
            CorChave = Color.Magenta;
        }

        /// <summary>
        /// Anuncia as texturas carregadas até aqui (se pedido) e passa a anunciar cada textura nova assim que é carregada.
        /// </summary>
        public void IniciarCarregamento(bool anunciarTexturasCarregadas)
        {
            // The flag is set before announcing, so a handler that loads a texture during the loop
            // gets it announced right away too.
            carregamentoIniciado = true;

            if (anunciarTexturasCarregadas)
            {
                // ToArray snapshots the list, since a handler that loads a texture adds to it
                // while the loop runs.
                foreach (Texture2D textura in texturasCarregadas.ToArray())
                {
                    AnunciarTextura(textura);
                }
            }
        }

        public T Load<T>(string caminho)
        {
            // Both separator styles map to the platform one, so a backslash path and its slash
            // form share one cache entry.
            string caminhoLocal = caminho.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            // The type is part of the key, so one path loaded as two types gives two separate
            // resources.
            string chave = typeof(T).FullName + "|" + caminhoLocal;

            object recurso;
            if (!recursosPorCaminho.TryGetValue(chave, out recurso))
            {
                recurso = Carregar(typeof(T), caminhoLocal);
                // If Carregar throws, nothing is cached and a later call tries again.
                recursosPorCaminho.Add(chave, recurso);
            }

            return (T)recurso;
        }

        private object Carregar(Type tipo, string caminho)
        {
            if (tipo == typeof(Texture2D))
            {
                return CarregarTextura(caminho);
            }

            if (tipo == typeof(Paleta8Bits))
            {
                return new Paleta8Bits(graphicsDevice, caminho);
            }

            if (tipo == typeof(SoundEffect))
            {
                PCMChunk pcm = DecodificarOgg(caminho);
                return new SoundEffect(pcm.Bytes, 0, pcm.Length, pcm.Rate, (AudioChannels)pcm.Channels, 0, 0);
            }

            if (tipo == typeof(SpriteFont))
            {
                return contentManager.Load<SpriteFont>(CaminhoConteudo(caminho));
            }

            if (tipo == typeof(Effect))
            {
                return contentManager.Load<Effect>(CaminhoConteudo(caminho));
            }

            // Any other type throws, and the exception reaches the caller of Load.
            throw new NotSupportedException("Tipo de recurso não suportado: " + tipo.Name);
        }

        private string CaminhoConteudo(string caminho)
        {
            return Path.GetRelativePath(contentManager.RootDirectory, Path.GetFullPath(caminho));
        }

        private Texture2D CarregarTextura(string caminho)
        {
            if (!PodeCarregarTexturasPeloArquivoOriginal)
            {
                // The extension is dropped for compiled content, so sprites/a.png loads the asset
                // sprites/a; these textures are neither listed nor announced.
                return contentManager.Load<Texture2D>(CaminhoConteudo(Path.ChangeExtension(caminho, null)));
            }

            Texture2D textura;
            using (FileStream arquivo = File.OpenRead(caminho))
            {
                textura = Texture2D.FromStream(graphicsDevice, arquivo);
            }

            var pixels = new Color[textura.Width * textura.Height];
            textura.GetData(pixels);
            for (int i = 0; i < pixels.Length; i++)
            {
                // Only RGB is compared, so alpha is ignored; with the default magenta every 255,
                // 0, 255 pixel becomes fully transparent.
                if (pixels[i].R == CorChave.R && pixels[i].G == CorChave.G && pixels[i].B == CorChave.B)
                {
                    pixels[i] = Color.Transparent;
                }
            }
            textura.SetData(pixels);

            texturasCarregadas.Add(textura);
            // Textures loaded before IniciarCarregamento are announced only if it is later called
            // with true.
            if (carregamentoIniciado)
            {
                AnunciarTextura(textura);
            }

            return textura;
        }

        private void AnunciarTextura(Texture2D textura)
        {
            if (CarregouNovaTextura != null)
            {
                CarregouNovaTextura(this, new TexturaCarregadaArgs(textura));
            }
        }

        private static PCMChunk DecodificarOgg(string caminho)
        {
            using (var leitor = new VorbisReader(caminho))
            {
                var amostras = new List<float>();
                // The buffer holds 4096 samples per channel, a whole number of interleaved frames.
                var buffer = new float[leitor.Channels * 4096];
                int lidas;
                while ((lidas = leitor.ReadSamples(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < lidas; i++)
                    {
                        amostras.Add(buffer[i]);
                    }
                }

                var bytes = new byte[amostras.Count * 2];
                for (int i = 0; i < amostras.Count; i++)
                {
                    // Samples are clamped to -1..1 and scaled by 32767; 0.5 gives 16383 after
                    // truncation.
                    short amostra = (short)(MathHelper.Clamp(amostras[i], -1f, 1f) * short.MaxValue);
                    // Low byte first, little-endian: 16383 (0x3FFF) is stored as 0xFF then 0x3F.
                    bytes[i * 2] = (byte)amostra;
                    bytes[i * 2 + 1] = (byte)(amostra >> 8);
                }

                return new PCMChunk { Bytes = bytes, Length = bytes.Length, Channels = leitor.Channels, Rate = leitor.SampleRate };
            }
        }
    }
}
