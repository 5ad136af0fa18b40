using System;
using System.IO;
using System.Linq;
using Zalvovo.Engine.Recursos;

namespace Zalvovo.Engine.ManuseioAnimacao.Paletas
{
    /// <summary>
    /// Paletas de um personagem: as originais são os .plt da pasta pathPaletasOriginais (em ordem de nome); as de efeito ficam
    /// nas subpastas Fogo, FogoRoxo e Finta de pathPaletasEfeitos (vazio: da própria pasta das originais).
    /// </summary>
    public class DepositoPaletas8Bits
    {
        private readonly string pathPaletasOriginais;
        private readonly string pathPaletasEfeitos;

        public Paleta8Bits[] PaletasOriginais { get; private set; }

        public Paleta8Bits[] PaletasFogo { get; private set; }

        public Paleta8Bits[] PaletasFogoRoxo { get; private set; }

        public Paleta8Bits[] PaletasFinta { get; private set; }

        public DepositoPaletas8Bits(string pathPaletasOriginais, string pathPaletasEfeitos)
        {
            this.pathPaletasOriginais = pathPaletasOriginais;
            // A null or empty effects path makes the Fogo, FogoRoxo and Finta subfolders be looked
            // up under the originals folder.
            this.pathPaletasEfeitos = string.IsNullOrEmpty(pathPaletasEfeitos) ? pathPaletasOriginais : pathPaletasEfeitos;

            // Empty arrays let the controller be used before loading; every lookup then returns
            // null.
            PaletasOriginais = new Paleta8Bits[0];
            PaletasFogo = new Paleta8Bits[0];
            PaletasFogoRoxo = new Paleta8Bits[0];
            PaletasFinta = new Paleta8Bits[0];
        }

        /// <summary>
        /// Carrega as paletas originais.
        /// </summary>
        public void LoadContent(GerenciadorRecursos gerenciadorRecursos)
        {
            // Replaces the array, so calling again reloads from disk.
            PaletasOriginais = CarregarPasta(gerenciadorRecursos, pathPaletasOriginais);
        }

        /// <summary>
        /// Carrega as paletas de efeito (fogo, fogo roxo e finta) que existirem.
        /// </summary>
        public void SetContent(GerenciadorRecursos gerenciadorRecursos)
        {
            // A missing subfolder yields an empty array, not an error.
            PaletasFogo = CarregarPasta(gerenciadorRecursos, Path.Combine(pathPaletasEfeitos, "Fogo"));
            PaletasFogoRoxo = CarregarPasta(gerenciadorRecursos, Path.Combine(pathPaletasEfeitos, "FogoRoxo"));
            PaletasFinta = CarregarPasta(gerenciadorRecursos, Path.Combine(pathPaletasEfeitos, "Finta"));
        }

        private static Paleta8Bits[] CarregarPasta(GerenciadorRecursos gerenciadorRecursos, string pasta)
        {
            // Backslash paths are converted so the same configured paths work where the separator
            // is '/'.
            string pastaLocal = pasta.Replace('\\', Path.DirectorySeparatorChar);
            if (!Directory.Exists(pastaLocal))
            {
                return new Paleta8Bits[0];
            }

            // Ordinal sorting of the full paths fixes the palette indices regardless of culture or
            // file system enumeration order. Only top-level .plt files count.
            return Directory.GetFiles(pastaLocal, "*.plt", SearchOption.TopDirectoryOnly)
                .OrderBy(path => path, StringComparer.Ordinal)
                .Select(path => gerenciadorRecursos.Load<Paleta8Bits>(path))
                .ToArray();
        }
    }
}
