/*
 * Holds the relative paths of the game's content folders and settings file, all rooted at a
 * Conteudo folder. The static constructor fills every property once, before the class is first
 * used, and only this class can set them. Because the paths are relative, they resolve against the
 * process's current working directory when a file is opened.
 */
using System.IO;

namespace Zalvovo.TrafMinimal
{
    public static class Diretorio
    {
        public static string DiretorioDados { get; private set; }
        public static string DiretorioEfeitos { get; private set; }
        public static string DiretorioMusicas { get; private set; }
        public static string DiretorioSons { get; private set; }
        public static string DiretorioFalas { get; private set; }
        public static string DiretorioEfeitosSons { get; private set; }
        public static string DiretorioTexturas { get; private set; }
        public static string DiretorioFontes { get; private set; }
        public static string DiretorioVideos { get; private set; }
        public static string DiretorioPaletas { get; private set; }
        public static string DiretorioParametros { get; private set; }

        public static string XmlConfiguracoes { get; private set; }

        static Diretorio()
        {
            DiretorioDados = Path.Combine("Conteudo", "Dados");
            DiretorioEfeitos = Path.Combine("Conteudo", "Efeitos");
            DiretorioMusicas = Path.Combine("Conteudo", "Musicas");
            DiretorioSons = Path.Combine("Conteudo", "Sons");
            DiretorioFalas = Path.Combine("Conteudo", "Sons", "Falas");
            DiretorioEfeitosSons = Path.Combine("Conteudo", "Sons", "SFX");
            DiretorioTexturas = Path.Combine("Conteudo", "Texturas");
            DiretorioFontes = Path.Combine("Conteudo", "Fontes");
            DiretorioVideos = Path.Combine("Conteudo", "Videos");
            DiretorioPaletas = Path.Combine("Conteudo", "Paletas");
            // This path is built from DiretorioDados, so that property must be assigned first; the
            // result is Conteudo/Dados/Parametros.
            DiretorioParametros = Path.Combine(DiretorioDados, "Parametros");

            // Path.Combine uses the platform's separator, for example
            // Conteudo\Dados\Configuracoes.xml on Windows.
            XmlConfiguracoes = Path.Combine(DiretorioDados, "Configuracoes.xml");
        }
    }
}
