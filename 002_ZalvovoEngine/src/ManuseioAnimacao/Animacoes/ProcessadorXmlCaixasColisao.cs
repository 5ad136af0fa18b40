/*
 * Converts collision-box plans between XML and PlanoCaixaColisao objects and keeps no state of its
 * own. Reading starts at the plan node and works down through Camadas, each Camada, its
 * QuadrosChave, and each QuadroChave with its Origem, with optional Parametros on layers and key
 * frames. It throws the engine's tag and attribute exceptions as soon as a required piece is
 * missing or does not parse. Writing follows the same nesting through a caller-supplied
 * XmlTextWriter, using the element and attribute names that the readers look up.
 */
using System.Collections.Generic;
using System.Xml;
using Microsoft.Xna.Framework;

namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
    internal static class ProcessadorXmlCaixasColisao
    {
        /// <summary>
        /// Expects the node of the plan element itself. Camadas is looked up as a direct child, so
        /// a plan without it throws TagInexistenteException rather than giving an empty plan.
        /// </summary>
        public static PlanoCaixaColisao LerTagPlanoCaixaColisao(XmlNode tagPlanoCaixaColisao)
        {
            XmlNode tagCamadas = tagPlanoCaixaColisao.SelectSingleNode("Camadas");
            if (tagCamadas == null)
                throw new TagInexistenteException("Camadas", tagPlanoCaixaColisao);

            var camadas = LerTagCamadas(tagCamadas);

            return new PlanoCaixaColisao
            {
                Camadas = camadas
            };
        }

        /// <summary>
        /// Only child elements named Camada are read, in document order. Text, comments and other
        /// elements are skipped, so an empty Camadas gives an empty list.
        /// </summary>
        private static List<Camada> LerTagCamadas(XmlNode tagCamadas)
        {
            var retorno = new List<Camada>();

            foreach (XmlNode no in tagCamadas.ChildNodes)
            {
                if (no.Name != "Camada") continue;

                CamadaCaixaColisao camada = LerTagCamada(no);
                if (camada != null)
                    retorno.Add(camada);
            }

            return retorno;
        }

        /// <summary>
        /// Parametros is optional and QuadrosChave is required. Parameters are applied through
        /// SetParametro only after the layer has been built with its key frames.
        /// </summary>
        private static CamadaCaixaColisao LerTagCamada(XmlNode tagCamada)
        {
            XmlNode tagParametros = tagCamada.SelectSingleNode("Parametros");
            var parametros = tagParametros != null ? LerTagParametros(tagParametros) : new Dictionary<string, string>();

            XmlNode tagQuadrosChave = tagCamada.SelectSingleNode("QuadrosChave");
            if (tagQuadrosChave == null)
                throw new TagInexistenteException("QuadrosChave", tagCamada);
            var quadrosChave = LerTagQuadrosChave(tagQuadrosChave);

            var camada = new CamadaCaixaColisao
            {
                QuadrosChave = quadrosChave
            };

            foreach (var par in parametros)
                camada.SetParametro(par.Key, par.Value);

            return camada;
        }

        /// <summary>
        /// Filters like the layer list: only QuadroChave children count, and they are kept in
        /// document order.
        /// </summary>
        private static List<QuadroChave> LerTagQuadrosChave(XmlNode tagQuadrosChave)
        {
            var quadrosChave = new List<QuadroChave>();

            foreach (XmlNode no in tagQuadrosChave.ChildNodes)
            {
                if (no.Name != "QuadroChave") continue;

                QuadroChave quadroChave = LerTagQuadroChaveCaixaColisao(no);
                if (quadroChave != null)
                    quadrosChave.Add(quadroChave);
            }

            return quadrosChave;
        }

        /// <summary>
        /// The presence of every attribute is checked before any value is parsed, so a node that
        /// lacks CorB and has a bad FrameInicial reports the missing CorB. Frame counts, width and
        /// height parse as int and colours as byte, so a CorR of "256" or "-1" throws
        /// AtributoInvalidoException.
        /// </summary>
        private static QuadroChave LerTagQuadroChaveCaixaColisao(XmlNode tagQuadroChave)
        {
            if (tagQuadroChave.Attributes == null)
                throw new AtributosAusentesException(tagQuadroChave);

            if (tagQuadroChave.Attributes["FrameInicial"] == null)
                throw new AtributoInexistenteException("FrameInicial", tagQuadroChave);
            if (tagQuadroChave.Attributes["DuracaoFrames"] == null)
                throw new AtributoInexistenteException("DuracaoFrames", tagQuadroChave);
            if (tagQuadroChave.Attributes["CorR"] == null)
                throw new AtributoInexistenteException("CorR", tagQuadroChave);
            if (tagQuadroChave.Attributes["CorG"] == null)
                throw new AtributoInexistenteException("CorG", tagQuadroChave);
            if (tagQuadroChave.Attributes["CorB"] == null)
                throw new AtributoInexistenteException("CorB", tagQuadroChave);
            if (tagQuadroChave.Attributes["Largura"] == null)
                throw new AtributoInexistenteException("Largura", tagQuadroChave);
            if (tagQuadroChave.Attributes["Altura"] == null)
                throw new AtributoInexistenteException("Altura", tagQuadroChave);

            int frameInicial;
            if (!int.TryParse(tagQuadroChave.Attributes["FrameInicial"].Value, out frameInicial))
                throw new AtributoInvalidoException(tagQuadroChave, tagQuadroChave.Attributes["FrameInicial"]);

            int duracaoFrames;
            if (!int.TryParse(tagQuadroChave.Attributes["DuracaoFrames"].Value, out duracaoFrames))
                throw new AtributoInvalidoException(tagQuadroChave, tagQuadroChave.Attributes["DuracaoFrames"]);
            
            byte corR;
            if (!byte.TryParse(tagQuadroChave.Attributes["CorR"].Value, out corR))
                throw new AtributoInvalidoException(tagQuadroChave, tagQuadroChave.Attributes["CorR"]);

            byte corG;
            if (!byte.TryParse(tagQuadroChave.Attributes["CorG"].Value, out corG))
                throw new AtributoInvalidoException(tagQuadroChave, tagQuadroChave.Attributes["CorG"]);

            byte corB;
            if (!byte.TryParse(tagQuadroChave.Attributes["CorB"].Value, out corB))
                throw new AtributoInvalidoException(tagQuadroChave, tagQuadroChave.Attributes["CorB"]);
            
            int largura;
            if (!int.TryParse(tagQuadroChave.Attributes["Largura"].Value, out largura))
                throw new AtributoInvalidoException(tagQuadroChave, tagQuadroChave.Attributes["Largura"]);

            int altura;
            if (!int.TryParse(tagQuadroChave.Attributes["Altura"].Value, out altura))
                throw new AtributoInvalidoException(tagQuadroChave, tagQuadroChave.Attributes["Altura"]);
            
            // A size with either side below 1 collapses to 0 by 0; for example, Largura 10 and
            // Altura 0 become (0, 0). The writer likewise emits 0 by 0 for frames that report
            // EstaVazio.
            if (largura < 1 || altura < 1)
            {
                largura = 0;
                altura = 0;
            }

            // Origem is a required child element and is read only after all the attributes have
            // passed.
            XmlNode tagOrigem = tagQuadroChave.SelectSingleNode("Origem");
            if (tagOrigem == null)
                throw new TagInexistenteException("Origem", tagQuadroChave);
            Vector2 origem = LerTagOrigem(tagOrigem);

            XmlNode tagParametros = tagQuadroChave.SelectSingleNode("Parametros");
            var parametros = tagParametros != null ? LerTagParametros(tagParametros) : new Dictionary<string, string>();

            // Built as QuadroChaveCaixaColisao though returned as QuadroChave; the writer casts
            // key frames back to this type.
            var quadroChave = new QuadroChaveCaixaColisao
                                  {
                                      FrameInicial = frameInicial,
                                      DuracaoFrames = duracaoFrames,
                                      Origem = origem,
                                      Tamanho = new Vector2(largura, altura),
                                      Cor = new Color(corR, corG, corB)
                                  };

            foreach (var par in parametros)
                quadroChave.SetParametro(par.Key, par.Value);

            return quadroChave;
        }

        /// <summary>
        /// X and Y must be integers: "1.5" fails int.TryParse and throws, even though the result is
        /// a float Vector2.
        /// </summary>
        private static Vector2 LerTagOrigem(XmlNode tagOrigem)
        {
            if (tagOrigem.Attributes == null)
                throw new AtributosAusentesException(tagOrigem);

            if (tagOrigem.Attributes["X"] == null)
                throw new AtributoInexistenteException("X", tagOrigem);
            if (tagOrigem.Attributes["Y"] == null)
                throw new AtributoInexistenteException("Y", tagOrigem);

            int x;
            if (!int.TryParse(tagOrigem.Attributes["X"].Value, out x))
                throw new AtributoInvalidoException(tagOrigem, tagOrigem.Attributes["X"]);

            int y;
            if (!int.TryParse(tagOrigem.Attributes["Y"].Value, out y))
                throw new AtributoInvalidoException(tagOrigem, tagOrigem.Attributes["Y"]);

            return new Vector2(x, y);
        }

        /// <summary>
        /// Uses Dictionary.Add, so two Parametro entries with the same Nome in one block throw
        /// ArgumentException instead of one replacing the other.
        /// </summary>
        private static Dictionary<string, string> LerTagParametros(XmlNode tagParametros)
        {
            var retorno = new Dictionary<string, string>();

            foreach (XmlNode no in tagParametros.ChildNodes)
            {
                if (no.Name != "Parametro") continue;

                var parametro = LerTagParametro(no);
                retorno.Add(parametro.Key, parametro.Value);
            }

            return retorno;
        }

        /// <summary>
        /// Nome and Valor must both be present. Valor is kept as the raw string and may be empty.
        /// </summary>
        private static KeyValuePair<string, string> LerTagParametro(XmlNode tagParametro)
        {
            if (tagParametro.Attributes == null)
                throw new AtributosAusentesException(tagParametro);

            if (tagParametro.Attributes["Nome"] == null)
                throw new AtributoInexistenteException("Nome", tagParametro);
            if (tagParametro.Attributes["Valor"] == null)
                throw new AtributoInexistenteException("Valor", tagParametro);

            return new KeyValuePair<string, string>(tagParametro.Attributes["Nome"].Value, tagParametro.Attributes["Valor"].Value);
        }

        /// <summary>
        /// Writes only the plan element and its contents. The caller owns the writer and must start
        /// and close the document around it.
        /// </summary>
        public static void EscreverTagPlanoCaixaColisao(XmlTextWriter arquivoXml, PlanoCaixaColisao planoCaixaColisao)
        {
            arquivoXml.WriteStartElement("PlanoCaixaColisao");

            arquivoXml.WriteStartElement("Camadas");
            EscreverTagCamada(arquivoXml, planoCaixaColisao.Camadas);
            arquivoXml.WriteEndElement();

            arquivoXml.WriteEndElement();
        }

        private static void EscreverTagCamada(XmlTextWriter arquivoXml,
            IEnumerable<Camada> camadas)
        {
            // The foreach casts each layer to CamadaCaixaColisao, so a layer of any other Camada
            // type throws InvalidCastException. Key frames are cast to QuadroChaveCaixaColisao the
            // same way.
            foreach (CamadaCaixaColisao camada in camadas)
            {
                arquivoXml.WriteStartElement("Camada");

                // Parametros is written before QuadrosChave and is always emitted, even when
                // empty; the reader accepts an empty one as an empty dictionary.
                EscreverTagParametros(arquivoXml, camada.Parametros);

                arquivoXml.WriteStartElement("QuadrosChave");
                foreach (QuadroChaveCaixaColisao qdrChave in camada.QuadrosChave)
                {
                    EscreverTagQuadroChave(arquivoXml, qdrChave);
                }
                arquivoXml.WriteEndElement();

                arquivoXml.WriteEndElement();
            }
        }

        private static void EscreverTagQuadroChave(XmlTextWriter arquivoXml, QuadroChaveCaixaColisao quadroChave)
        {
            // All attributes are written before the Origem and Parametros children, because
            // XmlTextWriter accepts attributes only before an element's content.
            arquivoXml.WriteStartElement("QuadroChave");
            arquivoXml.WriteAttributeString("FrameInicial", quadroChave.FrameInicial.ToString());
            arquivoXml.WriteAttributeString("DuracaoFrames", quadroChave.DuracaoFrames.ToString());
            arquivoXml.WriteAttributeString("CorR", quadroChave.Cor.R.ToString());
            arquivoXml.WriteAttributeString("CorG", quadroChave.Cor.G.ToString());
            arquivoXml.WriteAttributeString("CorB", quadroChave.Cor.B.ToString());
            // The cast truncates sizes to int, so 12.7 becomes 12. Frames that report EstaVazio
            // are written as 0 by 0.
            var largura = quadroChave.EstaVazio ? 0 : (int)quadroChave.Tamanho.X;
            var altura = quadroChave.EstaVazio ? 0 : (int)quadroChave.Tamanho.Y;
            arquivoXml.WriteAttributeString("Largura", largura.ToString());
            arquivoXml.WriteAttributeString("Altura", altura.ToString());

            // The origin written is OrigemFinal, not the Origem property that the reader fills.
            EscreverTagOrigem(arquivoXml, quadroChave.OrigemFinal);

            EscreverTagParametros(arquivoXml, quadroChave.Parametros);

            arquivoXml.WriteEndElement();
        }

        private static void EscreverTagOrigem(XmlTextWriter arquivoXml, Vector2 origem)
        {
            arquivoXml.WriteStartElement("Origem");
            // Coordinates are written as float strings. Whole values such as 3 come out as "3",
            // which the integer parsing in LerTagOrigem reads back.
            arquivoXml.WriteAttributeString("X", origem.X.ToString());
            arquivoXml.WriteAttributeString("Y", origem.Y.ToString());
            arquivoXml.WriteEndElement();
        }

        /// <summary>
        /// An empty dictionary produces an empty Parametros element. Pairs are written in the
        /// dictionary's enumeration order.
        /// </summary>
        private static void EscreverTagParametros(XmlTextWriter arquivoXml, Dictionary<string, string> parametros)
        {
            arquivoXml.WriteStartElement("Parametros");
            foreach (var par in parametros)
            {
                arquivoXml.WriteStartElement("Parametro");
                arquivoXml.WriteAttributeString("Nome", par.Key);
                arquivoXml.WriteAttributeString("Valor", par.Value);
                arquivoXml.WriteEndElement();
            }
            arquivoXml.WriteEndElement();
        }
    }
}
