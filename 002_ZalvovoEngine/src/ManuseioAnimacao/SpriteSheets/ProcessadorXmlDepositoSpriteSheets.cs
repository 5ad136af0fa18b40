/*
 * Builds a DepositoSpriteSheets from an XML file. Carregar loads the document, requires a
 * DepositoSpriteSheets root, and reads each SpriteSheet child through LerTagSpriteSheet, which
 * creates its cells. All attribute reading goes through LerAtributo and LerInteiro, so a missing
 * or malformed value ends in one of the XmlException subclasses that name the tag. Duplicate sheet
 * or cell ids surface as IdDuplicadoException from the deposit and the sheet.
 */
using System.IO;
using System.Xml;
using Microsoft.Xna.Framework;

namespace Zalvovo.Engine.ManuseioAnimacao.SpriteSheets
{
    /// <summary>
    /// Lê um arquivo .xml.sheets; formato (Imagem é relativa à pasta do arquivo, Origem* são opcionais e valem 0):
    /// &lt;DepositoSpriteSheets&gt;&lt;SpriteSheet Id="1" Imagem="Interface_1.png"&gt;
    /// &lt;Celula Id="108" X="0" Y="0" Largura="64" Altura="32" OrigemX="0" OrigemY="0" /&gt;&lt;/SpriteSheet&gt;&lt;/DepositoSpriteSheets&gt;
    /// </summary>
    public static class ProcessadorXmlDepositoSpriteSheets
    {
        public static DepositoSpriteSheets Carregar(string pathArquivoXml)
        {
            // Backslashes become the platform separator, so paths written with backslashes also
            // load where the separator is a forward slash.
            string pathLocal = pathArquivoXml.Replace('\\', Path.DirectorySeparatorChar);
            XmlDocument arquivoXml = new XmlDocument();
            arquivoXml.Load(pathLocal);

            XmlNode tagDepositoSpriteSheets = arquivoXml.SelectSingleNode("DepositoSpriteSheets");
            if (tagDepositoSpriteSheets == null)
            {
                throw new TagInexistenteException("DepositoSpriteSheets", null);
            }

            // GetDirectoryName returns null for a root path; the empty string then makes image
            // paths resolve as written.
            string pastaArquivo = Path.GetDirectoryName(pathLocal) ?? string.Empty;
            var depositoSpriteSheets = new DepositoSpriteSheets();
            foreach (XmlNode tagSpriteSheet in tagDepositoSpriteSheets.ChildNodes)
            {
                // Matching by name skips comments and any other child nodes.
                if (tagSpriteSheet.Name == "SpriteSheet")
                {
                    depositoSpriteSheets.AdicionarSpriteSheet(LerTagSpriteSheet(tagSpriteSheet, pastaArquivo));
                }
            }

            return depositoSpriteSheets;
        }

        private static SpriteSheet LerTagSpriteSheet(XmlNode tagSpriteSheet, string pastaArquivo)
        {
            string id = LerAtributo(tagSpriteSheet, "Id");
            string imagem = LerAtributo(tagSpriteSheet, "Imagem").Replace('\\', Path.DirectorySeparatorChar);

            // The image is relative to the XML file's folder: Sheets/x.xml with Imagem a.png gives
            // Sheets/a.png.
            var spriteSheet = new SpriteSheet(id, Path.Combine(pastaArquivo, imagem));
            foreach (XmlNode tagCelula in tagSpriteSheet.ChildNodes)
            {
                if (tagCelula.Name == "Celula")
                {
                    var superficie = new Rectangle(LerInteiro(tagCelula, "X"), LerInteiro(tagCelula, "Y"),
                        LerInteiro(tagCelula, "Largura"), LerInteiro(tagCelula, "Altura"));
                    // The origin attributes may be absent and default to 0, while the rectangle
                    // attributes are required.
                    var origem = new Vector2(LerInteiro(tagCelula, "OrigemX", 0), LerInteiro(tagCelula, "OrigemY", 0));

                    spriteSheet.CriarCelula(LerAtributo(tagCelula, "Id"), superficie, origem);
                }
            }

            return spriteSheet;
        }

        private static string LerAtributo(XmlNode tag, string nome)
        {
            if (tag.Attributes == null)
            {
                throw new AtributosAusentesException(tag);
            }

            // Elements always have an attribute collection, so a missing attribute on an element
            // lands here.
            if (tag.Attributes[nome] == null)
            {
                throw new AtributoInexistenteException(nome, tag);
            }

            return tag.Attributes[nome].Value;
        }

        private static int LerInteiro(XmlNode tag, string nome, int? valorPadrao = null)
        {
            // The default applies only when the attribute is absent; a present value such as "abc"
            // still fails to parse and throws.
            if (valorPadrao.HasValue && (tag.Attributes == null || tag.Attributes[nome] == null))
            {
                return valorPadrao.Value;
            }

            int valor;
            if (!int.TryParse(LerAtributo(tag, nome), out valor))
            {
                throw new AtributoInvalidoException(tag, tag.Attributes[nome]);
            }

            return valor;
        }
    }
}
