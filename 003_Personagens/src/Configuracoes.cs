/*
 * Loads the game's settings from the XML file at Diretorio.XmlConfiguracoes into public static
 * fields that the rest of the game reads. Inicializar must run before those fields are used; until
 * then they hold their defaults (false, 0 and a default Color). It works in two passes. First it
 * checks that the root element and every required attribute exist, throwing an exception that
 * names the first one missing. Only then does it parse the values in a fixed order, throwing on
 * the first that does not parse, and fields parsed before a failure keep their new values.
 */
using System.Xml;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;

namespace Zalvovo.TrafMinimal
{
    public static class Configuracoes
    {
        public static bool AbrirEmFullScreen;
        public static int LarguraFullScreen;
        public static int AlturaFullScreen;
        public static bool MusicaHabilitada;
        /// <summary>
        /// Inicializar writes only R, G and B, so the alpha channel keeps whatever value the field
        /// already held.
        /// </summary>
        public static Color CorFundo;
        public static bool VSync;
        public static bool FixedTime;
        public static bool KeepAspectRatio;
        public static bool MouseVisible;

        /// <summary>
        /// Calling it again rereads the file and overwrites every field. XmlDocument.Load throws
        /// its own exceptions if the file is absent or is not well-formed XML.
        /// </summary>
        public static void Inicializar()
        {
            var documentoXml = new XmlDocument();
            documentoXml.Load(Diretorio.XmlConfiguracoes);

            // The query is evaluated from the document node, so it matches only a root element
            // named exactly Configuracoes; any other root name leads to TagInexistenteException.
            var noConfiguracoes = documentoXml.SelectSingleNode("Configuracoes");
            if (noConfiguracoes == null)
                throw new TagInexistenteException("Configuracoes");
            if (noConfiguracoes.Attributes == null)
                throw new AtributosAusentesException(noConfiguracoes);
            // Presence is checked for every attribute before any value is parsed, so a missing
            // attribute is reported even when an earlier attribute holds an invalid value.
            if (noConfiguracoes.Attributes["FullScreen"] == null)
                throw new AtributoInexistenteException("FullScreen", noConfiguracoes);
            if (noConfiguracoes.Attributes["LarguraFullScreen"] == null)
                throw new AtributoInexistenteException("LarguraFullScreen", noConfiguracoes);
            if (noConfiguracoes.Attributes["AlturaFullScreen"] == null)
                throw new AtributoInexistenteException("AlturaFullScreen", noConfiguracoes);
            if (noConfiguracoes.Attributes["Musica"] == null)
                throw new AtributoInexistenteException("Musica", noConfiguracoes);

            if (noConfiguracoes.Attributes["FundoR"] == null)
                throw new AtributoInexistenteException("FundoR", noConfiguracoes);
            if (noConfiguracoes.Attributes["FundoG"] == null)
                throw new AtributoInexistenteException("FundoG", noConfiguracoes);
            if (noConfiguracoes.Attributes["FundoB"] == null)
                throw new AtributoInexistenteException("FundoB", noConfiguracoes);
            
            if (noConfiguracoes.Attributes["VSync"] == null)
                throw new AtributoInexistenteException("VSync", noConfiguracoes);
            if (noConfiguracoes.Attributes["FixedTime"] == null)
                throw new AtributoInexistenteException("FixedTime", noConfiguracoes);
            if (noConfiguracoes.Attributes["KeepAspectRatio"] == null)
                throw new AtributoInexistenteException("KeepAspectRatio", noConfiguracoes);
            if (noConfiguracoes.Attributes["MouseVisible"] == null)
                throw new AtributoInexistenteException("MouseVisible", noConfiguracoes);
            
            // bool.TryParse accepts True or False in any letter case, with surrounding whitespace
            // allowed. Values such as 1 or yes fail and throw AtributoInvalidoException.
            if (!bool.TryParse(noConfiguracoes.Attributes["FullScreen"].Value, out AbrirEmFullScreen))
                throw new AtributoInvalidoException(noConfiguracoes, noConfiguracoes.Attributes["FullScreen"]);
            if (!int.TryParse(noConfiguracoes.Attributes["LarguraFullScreen"].Value, out LarguraFullScreen))
                throw new AtributoInvalidoException(noConfiguracoes, noConfiguracoes.Attributes["LarguraFullScreen"]);
            if (!int.TryParse(noConfiguracoes.Attributes["AlturaFullScreen"].Value, out AlturaFullScreen))
                throw new AtributoInvalidoException(noConfiguracoes, noConfiguracoes.Attributes["AlturaFullScreen"]);
            if (!bool.TryParse(noConfiguracoes.Attributes["Musica"].Value, out MusicaHabilitada))
                throw new AtributoInvalidoException(noConfiguracoes, noConfiguracoes.Attributes["Musica"]);

            // byte.TryParse limits each channel to 0..255. For example, FundoR="300" or "-1" fails
            // and throws, while "208" sets CorFundo.R to 208.
            byte byteXna;
            if (!byte.TryParse(noConfiguracoes.Attributes["FundoR"].Value, out byteXna))
                throw new AtributoInvalidoException(noConfiguracoes, noConfiguracoes.Attributes["FundoR"]);
            CorFundo.R = byteXna;
            if (!byte.TryParse(noConfiguracoes.Attributes["FundoG"].Value, out byteXna))
                throw new AtributoInvalidoException(noConfiguracoes, noConfiguracoes.Attributes["FundoG"]);
            CorFundo.G = byteXna;
            if (!byte.TryParse(noConfiguracoes.Attributes["FundoB"].Value, out byteXna))
                throw new AtributoInvalidoException(noConfiguracoes, noConfiguracoes.Attributes["FundoB"]);
            CorFundo.B = byteXna;

            if (!bool.TryParse(noConfiguracoes.Attributes["VSync"].Value, out VSync))
                throw new AtributoInvalidoException(noConfiguracoes, noConfiguracoes.Attributes["VSync"]);
            if (!bool.TryParse(noConfiguracoes.Attributes["FixedTime"].Value, out FixedTime))
                throw new AtributoInvalidoException(noConfiguracoes, noConfiguracoes.Attributes["FixedTime"]);
            if (!bool.TryParse(noConfiguracoes.Attributes["KeepAspectRatio"].Value, out KeepAspectRatio))
                throw new AtributoInvalidoException(noConfiguracoes, noConfiguracoes.Attributes["KeepAspectRatio"]);
            if (!bool.TryParse(noConfiguracoes.Attributes["MouseVisible"].Value, out MouseVisible))
                throw new AtributoInvalidoException(noConfiguracoes, noConfiguracoes.Attributes["MouseVisible"]);
        }
    }
}
