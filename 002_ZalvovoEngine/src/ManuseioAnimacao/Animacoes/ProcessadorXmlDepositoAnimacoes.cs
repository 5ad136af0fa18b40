/*
 * Loads an animation depot from an XML document rooted at DepositoAnimacoes and saves one back in
 * the same shape. Carregar goes down the tree one tag at a time: depot, animations, each animation
 * with an optional Loop and four required planes, then layers, key frames, and each key frame's
 * optional cell reference and origin. Collision planes are read and written by
 * ProcessadorXmlCaixasColisao. A missing required tag or attribute, or a value that does not
 * parse, throws at once, so a load returns a whole depot or nothing. Salvar leaves out null parts
 * and default values, and a reload restores them.
 */
namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
    #region Namespaces {...}
    using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Xml;
    #endregion

    /// <summary>
    /// Classe que representa o utilitário de processamento de arquivos Xml do DepositoAnimacoes.
    /// </summary>
    public static class ProcessadorXmlDepositoAnimacoes
    {
        #region Atributos {...}

        /// <summary>
        /// The culture used to parse and format the parallax decimals, in both reading and writing;
        /// it is set once by the static constructor. All integer attributes use the thread's
        /// current culture instead.
        /// </summary>
        private static readonly CultureInfo CultureInfo;
        #endregion

        #region Construtores {...}

        /// <summary>
        /// Construtor padrão.
        /// </summary>
        static ProcessadorXmlDepositoAnimacoes()
        {
            // With pt-BR the decimal separator is a comma. The writer formats with the same
            // culture, so a saved value such as 0,75 reads back unchanged.
            CultureInfo = CultureInfo.GetCultureInfo("pt-BR");
        }
        #endregion

        #region Métodos {...}
        
        #region Método Carregar {...}

        /// <summary>
        /// Método que permite carregar o depósito de animações a partir de arquivo Xml.
        /// </summary>
        public static DepositoAnimacoes Carregar(string pathArquivoXml)
        {
            XmlDocument arquivoXml = new XmlDocument();
            // Backslashes in the given path become the platform's directory separator, so a path
            // written for Windows also resolves where the separator is '/'. Load throws on an
            // unreadable file or malformed XML before any tag is checked.
            arquivoXml.Load(pathArquivoXml.Replace('\\', Path.DirectorySeparatorChar));

            // From the document node this XPath matches only a root element with this exact,
            // case-sensitive name, so any other root element yields null.
            XmlNode tagDepositoAnimacoes = arquivoXml.SelectSingleNode("DepositoAnimacoes");
            if (tagDepositoAnimacoes == null)
            {
                throw new TagInexistenteException("DepositoAnimacoes", null);
            }

            // Everything below the root is read by the chain of LerTag methods. Each one either
            // returns a finished object or throws, and the exception goes straight to the caller.
            return ProcessadorXmlDepositoAnimacoes.LerTagDepositoAnimacoes(tagDepositoAnimacoes);
        }
        /// <summary>
        /// Método que processa a tag DepositoAnimacoes, a qual deve conter a tag filha Animacoes.
        /// </summary>
        /// <param name="tagDepositoAnimacoes">Tag DepositoAnimacoes.</param>
        /// <returns>Depósito de animações construído a partir dos dados contidos nesta tag.</returns>
        private static DepositoAnimacoes LerTagDepositoAnimacoes(XmlNode tagDepositoAnimacoes)
        {
            // Only the first child element named Animacoes is used; any later element with that
            // name is ignored.
            XmlNode tagAnimacoes = tagDepositoAnimacoes.SelectSingleNode("Animacoes");
            if (tagAnimacoes == null)
            {
                throw new TagInexistenteException("Animacoes", tagDepositoAnimacoes);
            }

            // The animations are all parsed before the depot is created, so a failure in any of
            // them throws before a depot exists.
            IEnumerable<Animacao> animacoes = ProcessadorXmlDepositoAnimacoes.LerTagAnimacoes(tagAnimacoes);
            DepositoAnimacoes depositoAnimacoes = new DepositoAnimacoes();
            foreach (Animacao animacao in animacoes)
            {
                // The animations are added in document order. How duplicate Ids are handled is up
                // to AdicionarAnimacao.
                depositoAnimacoes.AdicionarAnimacao(animacao);
            }

            return depositoAnimacoes;
        }
        /// <summary>
        /// Método que processa a tag Animacoes, a qual pode conter a zero a várias tags Animacao.
        /// </summary>
        /// <param name="tagAnimacoes">Tag Animacoes.</param>
        private static IEnumerable<Animacao> LerTagAnimacoes(XmlNode tagAnimacoes)
        {
            List<Animacao> animacoes = new List<Animacao>();
            // ChildNodes also holds whitespace, comments and other elements, and the name filter
            // below skips all of them. An Animacoes tag with no Animacao children gives an empty
            // list and an empty depot.
            foreach (XmlNode tagAnimacao in tagAnimacoes.ChildNodes)
            {
                if (tagAnimacao.Name == "Animacao")
                {
                    Animacao animacao = ProcessadorXmlDepositoAnimacoes.LerTagAnimacao(tagAnimacao);
                    if (animacao != null)
                    {
                        animacoes.Add(animacao);
                    }
                }
            }

            return animacoes;
        }
        /// <summary>
        /// Método que processa a tag Animacao, a qual pode conter, entre outras, as tags PlanoTras, PlanoMeio, PlanoFrente e PlanoCaixaColisao.
        /// </summary>
        /// <param name="tagAnimacao">Tag Animacao.</param>
        /// <returns>Animação construída a partir dos dados contidos nesta tag.</returns>
        private static Animacao LerTagAnimacao(XmlNode tagAnimacao)
        {
            #region Atributos {...}

            // XmlNode.Attributes is null only for nodes that are not elements. The check turns
            // that case into this library's own exception.
            if (tagAnimacao.Attributes == null)
            {
                throw new AtributosAusentesException(tagAnimacao);
            }

            if (tagAnimacao.Attributes["Id"] == null)
            {
                throw new AtributoInexistenteException("Id", tagAnimacao);
            }

            // The Id is taken verbatim, and an empty string is accepted here.
            string id = tagAnimacao.Attributes["Id"].Value;
            #endregion

            #region Tags {...}

            #region Loop {...}

            XmlNode tagLoop = tagAnimacao.SelectSingleNode("Loop");
            // Loop is the only optional part of an animation. When the tag is absent the
            // animation's Loop stays null, and Salvar then writes no Loop tag.
            Loop loop = tagLoop == null ? null : ProcessadorXmlDepositoAnimacoes.LerTagLoop(tagLoop);
            #endregion

            #region PlanoTras {...}

            // The planes are checked in a fixed order: back, middle, front, then collision. The
            // first one missing is the one reported, and no later plane is read.
            XmlNode tagPlanoTras = tagAnimacao.SelectSingleNode("PlanoTras");
            if (tagPlanoTras == null)
            {
                throw new TagInexistenteException("PlanoTras", tagAnimacao);
            }

            PlanoAnimacao planoTras = ProcessadorXmlDepositoAnimacoes.LerTagPlanoAnimacao(tagPlanoTras);
            #endregion

            #region PlanoMeio {...}

            XmlNode tagPlanoMeio = tagAnimacao.SelectSingleNode("PlanoMeio");
            if (tagPlanoMeio == null)
            {
                throw new TagInexistenteException("PlanoMeio", tagAnimacao);
            }

            PlanoAnimacao planoMeio = ProcessadorXmlDepositoAnimacoes.LerTagPlanoAnimacao(tagPlanoMeio);
            #endregion

            #region PlanoFrente {...}

            XmlNode tagPlanoFrente = tagAnimacao.SelectSingleNode("PlanoFrente");
            if (tagPlanoFrente == null)
            {
                throw new TagInexistenteException("PlanoFrente", tagAnimacao);
            }

            PlanoAnimacao planoFrente = ProcessadorXmlDepositoAnimacoes.LerTagPlanoAnimacao(tagPlanoFrente);
            #endregion

            #region PlanoCaixaColisao {...}

            XmlNode tagPlanoCaixaColisao = tagAnimacao.SelectSingleNode("PlanoCaixaColisao");
            if (tagPlanoCaixaColisao == null)
            {
                throw new TagInexistenteException("PlanoCaixaColisao", tagAnimacao);
            }

            // The collision plane has its own format, so it is parsed by the collision-box
            // processor rather than by LerTagPlanoAnimacao.
            PlanoCaixaColisao planoCaixaColisao = ProcessadorXmlCaixasColisao.LerTagPlanoCaixaColisao(tagPlanoCaixaColisao);
            #endregion
            #endregion

            // The object is only built after every part has parsed, so a partly filled Animacao is
            // never returned.
            return new Animacao
            {
                Id = id,
                PlanoTras = planoTras,
                PlanoMeio = planoMeio,
                PlanoFrente = planoFrente,
                PlanoCaixaColisao = planoCaixaColisao,
                Loop = loop
            };
        }
        /// <summary>
        /// Método que processa a tag Loop, a qual não pode conter outras tags.
        /// </summary>
        /// <param name="tagLoop">Tag Loop, a qual não pode conter outras tags.</param>
        /// <returns>Loop construído a partir dos dados contidos na tag.</returns>
        private static Loop LerTagLoop(XmlNode tagLoop)
        {
            #region Atributos {...}
            /// --> Atributos.
            if (tagLoop.Attributes == null)
            {
                throw new AtributosAusentesException(tagLoop);
            }

            // Both attributes are checked for presence before either is parsed. An element lacking
            // both therefore reports Tipo first.
            if (tagLoop.Attributes["Tipo"] == null)
            {
                throw new AtributoInexistenteException("Tipo", tagLoop);
            }

            if (tagLoop.Attributes["FrameInicio"] == null)
            {
                throw new AtributoInexistenteException("FrameInicio", tagLoop);
            }

            TipoLoop tipoLoop;
            // Enum.TryParse accepts either a member name or a numeric string, and matching is
            // case-sensitive. Salvar writes the number, so both "1" and a name load. A number with
            // no defined member also parses.
            if (!Enum.TryParse<TipoLoop>(tagLoop.Attributes["Tipo"].Value, out tipoLoop))
            {
                throw new AtributoInvalidoException(tagLoop, tagLoop.Attributes["Tipo"]);
            }

            int frameInicio;
            // This is a plain Int32 parse in the current culture. For example "12" gives 12, while
            // "12.0", an empty value or anything beyond the Int32 range fails and throws.
            if (!Int32.TryParse(tagLoop.Attributes["FrameInicio"].Value, out frameInicio))
            {
                throw new AtributoInvalidoException(tagLoop, tagLoop.Attributes["FrameInicio"]);
            }
            #endregion

            return new Loop(tipoLoop, frameInicio);
        }
        /// <summary>
        /// Método que processa uma tag de plano da animação, a qual deve conter a tag Camadas.
        /// </summary>
        /// <param name="tagPlano">Tag de plano da animação.</param>
        /// <returns>Plano da animação construído a partir dos dados contidos nesta tag.</returns>
        private static PlanoAnimacao LerTagPlanoAnimacao(XmlNode tagPlano)
        {
            // The back, middle and front planes share this format. Each must hold a Camadas tag,
            // which may itself be empty.
            XmlNode tagCamadas = tagPlano.SelectSingleNode("Camadas");
            if (tagCamadas == null)
            {
                throw new TagInexistenteException("Camadas", tagPlano);
            }
            List<Camada> camadasPlano = ProcessadorXmlDepositoAnimacoes.LerTagCamadas(tagCamadas);

            return new PlanoAnimacao 
            {
                Camadas = camadasPlano
            };
        }
        /// <summary>
        /// Método que processa a tag Camadas, a qual pode conter zero a várias tags Camada.
        /// </summary>
        /// <param name="tagCamadas">Tag Camadas, a qual pode conter zero a várias tags Camada.</param>
        private static List<Camada> LerTagCamadas(XmlNode tagCamadas)
        {
            // The list is typed as List<Camada>, yet each item is a CamadaAnimacao. Salvar later
            // reads each layer back as CamadaAnimacao.
            List<Camada> camadas = new List<Camada>();
            foreach (XmlNode tagCamada in tagCamadas.ChildNodes)
            {
                // As with the animations, only child elements named Camada count, and they keep
                // their document order.
                if (tagCamada.Name == "Camada")
                {
                    CamadaAnimacao camada = ProcessadorXmlDepositoAnimacoes.LerTagCamada(tagCamada);
                    if (camada != null)
                    {
                        camadas.Add(camada);
                    }
                }
            }

            return camadas;
        }
        /// <summary>
        /// Método que processa uma tag Camada, a qual pode conter os atributos TranslacaoParallax e EscalaParallax. Deve conter a
        /// tag filha QuadrosChave.
        /// </summary>
        /// <param name="tagCamada">Tag Camada.</param>
        /// <returns>Camada animação construída a partir dos dados contidos nesta tag.</returns>
        private static CamadaAnimacao LerTagCamada(XmlNode tagCamada)
        {
            #region Tags {...}

            // QuadrosChave is checked before the attributes. A layer missing both therefore
            // reports the missing tag, not a bad attribute.
            XmlNode tagQuadrosChave = tagCamada.SelectSingleNode("QuadrosChave");
            if (tagQuadrosChave == null)
            {
                throw new TagInexistenteException("QuadrosChave", tagCamada);
            }
            #endregion
            #region Atributos {...}

            // These defaults apply when an attribute is absent. EscreverTagPlano leaves out values
            // equal to them, so the two must stay in step.
            float translacaoParallax = 1.0f;
            float escalaParallax = 0.5f;
            if (tagCamada.Attributes != null)
            {
                // The parse uses NumberStyles.Float with pt-BR, which allows a sign, an exponent
                // and a comma as decimal point, but no group separators. For example "0,75" gives
                // 0.75, while "0.75" fails and throws AtributoInvalidoException. An attribute that
                // is present but empty also fails.
                if (tagCamada.Attributes["TranslacaoParallax"] != null && !Single.TryParse(tagCamada.Attributes["TranslacaoParallax"].Value, NumberStyles.Float, CultureInfo, out translacaoParallax))
                {
                    throw new AtributoInvalidoException(tagCamada, tagCamada.Attributes["TranslacaoParallax"]);
                }

                if (tagCamada.Attributes["EscalaParallax"] != null && !Single.TryParse(tagCamada.Attributes["EscalaParallax"].Value, NumberStyles.Float, CultureInfo, out escalaParallax))
                {
                    throw new AtributoInvalidoException(tagCamada, tagCamada.Attributes["EscalaParallax"]);
                }
            }
            #endregion

            // The key frames are parsed after the parallax values, so an error in the key frames
            // is reported only once both attributes are valid.
            List<QuadroChave> quadrosChaveCamada = ProcessadorXmlDepositoAnimacoes.LerTagQuadrosChave(tagQuadrosChave);

            return new CamadaAnimacao
            {
                TranslacaoParallax = translacaoParallax,
                EscalaParallax = escalaParallax,
                QuadrosChave = quadrosChaveCamada
            };
        }
        /// <summary>
        /// Método que processa a tag QuadrosChave, a qual pode conter zero a várias tags QuadroChave.
        /// </summary>
        /// <param name="tagQuadrosChave">Tag QuadrosChave.</param>
        private static List<QuadroChave> LerTagQuadrosChave(XmlNode tagQuadrosChave)
        {
            List<QuadroChave> quadrosChave = new List<QuadroChave>();
            foreach(XmlNode tagQuadroChave in tagQuadrosChave.ChildNodes)
            {
                // Only elements named QuadroChave are read. They are kept in document order, with
                // no sorting or overlap check on their frame ranges.
                if (tagQuadroChave.Name == "QuadroChave")
                {
                    QuadroChaveAnimacao quadroChave = ProcessadorXmlDepositoAnimacoes.LerTagQuadroChaveAnimacao(tagQuadroChave);
                    if (quadroChave != null)
                    {
                        quadrosChave.Add(quadroChave);
                    }
                }
            }

            return quadrosChave;
        }
        /// <summary>
        /// Método que processa a tag QuadroChave, a qual deve conter os atributos FrameInicial, DuracaoFrames, TipoEspelhamento e
        /// TipoRotacao e, opcionalmente, as tags filhas ReferenciaCelula e Origem.
        /// </summary>
        /// <param name="tagQuadroChave">Tag QuadroChave.</param>
        /// <returns>Quadro chave animação construído a partir dos dados contidos nesta tag.</returns>
        private static QuadroChaveAnimacao LerTagQuadroChaveAnimacao(XmlNode tagQuadroChave)
        {
            #region Atributos {...}

            /// --> Atributos.
            if (tagQuadroChave.Attributes == null)
            {
                throw new AtributosAusentesException(tagQuadroChave);
            }

            // All four attributes are required. Each is checked for presence in this order before
            // any value is parsed.
            if (tagQuadroChave.Attributes["FrameInicial"] == null)
            {
                throw new AtributoInexistenteException("FrameInicial", tagQuadroChave);
            }

            if (tagQuadroChave.Attributes["DuracaoFrames"] == null)
            {
                throw new AtributoInexistenteException("DuracaoFrames", tagQuadroChave);
            }

            if (tagQuadroChave.Attributes["TipoEspelhamento"] == null)
            {
                throw new AtributoInexistenteException("TipoEspelhamento", tagQuadroChave);
            }

            if (tagQuadroChave.Attributes["TipoRotacao"] == null)
            {
                throw new AtributoInexistenteException("TipoRotacao", tagQuadroChave);
            }

            // FrameInicial and DuracaoFrames are read as plain Int32 values. Negative numbers and
            // zero pass here unchanged.
            int frameInicial;
            if (!Int32.TryParse(tagQuadroChave.Attributes["FrameInicial"].Value, out frameInicial))
            {
                throw new AtributoInvalidoException(tagQuadroChave, tagQuadroChave.Attributes["FrameInicial"]);
            }

            int duracaoFrames;
            if (!Int32.TryParse(tagQuadroChave.Attributes["DuracaoFrames"].Value, out duracaoFrames))
            {
                throw new AtributoInvalidoException(tagQuadroChave, tagQuadroChave.Attributes["DuracaoFrames"]);
            }

            SpriteEffects tipoEspelhamento;
            // SpriteEffects is a flags enum, so a combined numeric value or comma-separated names
            // also parse. The writer always stores the numeric form.
            if (!Enum.TryParse<SpriteEffects>(tagQuadroChave.Attributes["TipoEspelhamento"].Value, out tipoEspelhamento))
            {
                throw new AtributoInvalidoException(tagQuadroChave, tagQuadroChave.Attributes["TipoEspelhamento"]);
            }

            TipoRotacao tipoRotacao;
            if (!Enum.TryParse<TipoRotacao>(tagQuadroChave.Attributes["TipoRotacao"].Value, out tipoRotacao))
            {
                throw new AtributoInvalidoException(tagQuadroChave, tagQuadroChave.Attributes["TipoRotacao"]);
            }
            #endregion

            #region Tags Filhas {...}

            // Both child tags are optional. A key frame without ReferenciaCelula keeps a null
            // reference, and one without Origem keeps a null origin rather than (0, 0).
            XmlNode tagReferenciaCelula = tagQuadroChave.SelectSingleNode("ReferenciaCelula");
            ReferenciaCelula referenciaCelula = tagReferenciaCelula == null ? null : ProcessadorXmlDepositoAnimacoes.LerTagReferenciaCelula(tagReferenciaCelula);
            XmlNode tagOrigem = tagQuadroChave.SelectSingleNode("Origem");
            // The cast to Vector2? lets both branches of the conditional share a nullable type, so
            // a missing tag yields null.
            Vector2? origemRelativa = tagOrigem == null ? (Vector2?)null : ProcessadorXmlDepositoAnimacoes.LerTagOrigem(tagOrigem);
            #endregion

            return new QuadroChaveAnimacao
            {
                ReferenciaCelula = referenciaCelula,
                FrameInicial = frameInicial,
                DuracaoFrames = duracaoFrames,
                TipoEspelhamento = tipoEspelhamento,
                TipoRotacao = tipoRotacao,
                Origem = origemRelativa
            };
        }
        /// <summary>
        /// Método que processa a tag ReferenciaCelula, a qual não deve conter outras tags.
        /// </summary>
        /// <param name="tagReferenciaCelula">Tag ReferenciaCelula.</param>
        /// <returns>Referência de célula construída a partir dos dados contidos nesta tag.</returns>
        private static ReferenciaCelula LerTagReferenciaCelula(XmlNode tagReferenciaCelula)
        {
            if (tagReferenciaCelula.Attributes == null)
            {
                throw new AtributosAusentesException(tagReferenciaCelula);
            }

            // Both identifiers must be present but are not checked further. An empty string passes
            // through as it is.
            if (tagReferenciaCelula.Attributes["IdCelula"] == null)
            {
                throw new AtributoInexistenteException("IdCelula", tagReferenciaCelula);
            }

            if (tagReferenciaCelula.Attributes["IdSpriteSheet"] == null)
            {
                throw new AtributoInexistenteException("IdSpriteSheet", tagReferenciaCelula);
            }

            // The first argument is IdCelula and the second IdSpriteSheet, matching the order in
            // which Salvar reads the two properties.
            return new ReferenciaCelula(tagReferenciaCelula.Attributes["IdCelula"].Value, tagReferenciaCelula.Attributes["IdSpriteSheet"].Value);
        }
        /// <summary>
        /// Método que processa a tag Origem, a qual não deve conter outras tags.
        /// </summary>
        /// <param name="tagOrigem">Tag Origem.</param>
        /// <returns>Vetor 2, com as coordenadas de origem, construído a partir da tag.</returns>
        private static Vector2 LerTagOrigem(XmlNode tagOrigem)
        {
            if (tagOrigem.Attributes == null)
            {
                throw new AtributosAusentesException(tagOrigem);
            }

            if (tagOrigem.Attributes["X"] == null)
            {
                throw new AtributoInexistenteException("X", tagOrigem);
            }

            if (tagOrigem.Attributes["Y"] == null)
            {
                throw new AtributoInexistenteException("Y", tagOrigem);
            }

            int x;
            // The coordinates are parsed as integers. For example X="16" Y="32" gives Vector2(16,
            // 32), while a decimal such as "16.5" fails and throws.
            if (!Int32.TryParse(tagOrigem.Attributes["X"].Value, out x))
            {
                throw new AtributoInvalidoException(tagOrigem, tagOrigem.Attributes["X"]);
            }

            int y;
            if (!Int32.TryParse(tagOrigem.Attributes["Y"].Value, out y))
            {
                throw new AtributoInvalidoException(tagOrigem, tagOrigem.Attributes["Y"]);
            }

            return new Vector2(x, y);
        }
        #endregion

        #region Método Salvar {...}
        /// <summary>
        /// Método que salva em arquivo o depósito de animações parametrizado.
        /// </summary>
        public static void Salvar(string pathArquivoXml, DepositoAnimacoes depositoAnimacoes)
        {
            // The whole document is first built in memory. The target file is opened with
            // FileMode.Create only after writing finishes, so an exception while writing leaves
            // any existing file as it was.
            using (MemoryStream arquivoXmlData = new MemoryStream())
            {
                // The writer emits UTF-8, and its preamble goes into the stream along with the
                // text.
                using (XmlTextWriter arquivoXml = new XmlTextWriter(arquivoXmlData, Encoding.UTF8))
                {
                    arquivoXml.Formatting = Formatting.Indented;
                    arquivoXml.WriteStartDocument();
                    arquivoXml.WriteStartElement("DepositoAnimacoes");
                    // Salvar opens the root and list elements here and closes them after the loop.
                    // Every start call needs a matching WriteEndElement, or the nesting shifts.
                    arquivoXml.WriteStartElement("Animacoes");

                    foreach (Animacao animacao in depositoAnimacoes.Animacoes)
                    {
                        arquivoXml.WriteStartElement("Animacao");
                        arquivoXml.WriteAttributeString("Id", animacao.Id);

                        // The pattern test is a null check. An animation without a loop gets no
                        // Loop tag, and LerTagAnimacao then leaves it null on reload.
                        if (animacao.Loop is Loop)
                        {
                            arquivoXml.WriteStartElement("Loop");
                            // The loop type is written as its integer value, which Enum.TryParse
                            // in LerTagLoop turns back into the same member.
                            arquivoXml.WriteAttributeString("Tipo", ((int)animacao.Loop.Tipo).ToString());
                            arquivoXml.WriteAttributeString("FrameInicio", animacao.Loop.FrameInicio.ToString());
                            arquivoXml.WriteEndElement();
                        }

                        // The plane tags are written in the order the reader expects to find them.
                        // Each plane is passed with its tag name, and the collision plane is left
                        // to its own writer.
                        ProcessadorXmlDepositoAnimacoes.EscreverTagPlano(arquivoXml, animacao.PlanoTras, "PlanoTras");
                        ProcessadorXmlDepositoAnimacoes.EscreverTagPlano(arquivoXml, animacao.PlanoMeio, "PlanoMeio");
                        ProcessadorXmlDepositoAnimacoes.EscreverTagPlano(arquivoXml, animacao.PlanoFrente, "PlanoFrente");
                        ProcessadorXmlCaixasColisao.EscreverTagPlanoCaixaColisao(arquivoXml, animacao.PlanoCaixaColisao);

                        arquivoXml.WriteEndElement();
                    }

                    // The first call closes Animacoes and the second closes DepositoAnimacoes.
                    arquivoXml.WriteEndElement();
                    arquivoXml.WriteEndElement();

                    // Flush pushes the writer's buffered output into the memory stream. Without it
                    // the file could be cut short, since the stream is copied before the writer is
                    // disposed.
                    arquivoXml.Flush();

                    using (FileStream fileStream = new FileStream(pathArquivoXml, FileMode.Create, FileAccess.Write))
                    {
                        // WriteTo copies the whole memory buffer whatever the stream's current
                        // position, and FileMode.Create truncates any existing file first.
                        arquivoXmlData.WriteTo(fileStream);
                    }
                }
            }
        }
        /// <summary>
        /// Método que escreve no arquivo Xml uma tag de plano da animação.
        /// </summary>
        /// <param name="arquivoXml">Referência para o arquivo Xml.</param>
        /// <param name="plano">Plano da animação.</param>
        /// <param name="nomeTag">Nome da tag de plano da animação.</param>
        private static void EscreverTagPlano(XmlTextWriter arquivoXml, Plano plano, string nomeTag)
        {
            // Each plane becomes a named element wrapping one Camadas element, the shape
            // LerTagPlanoAnimacao requires.
            arquivoXml.WriteStartElement(nomeTag);

            arquivoXml.WriteStartElement("Camadas");
            // The foreach casts each item of plano.Camadas to CamadaAnimacao, so every layer must
            // be of that type for the save to succeed.
            foreach (CamadaAnimacao camada in plano.Camadas)
            {
                arquivoXml.WriteStartElement("Camada");

                // A value equal to the reader's default of 1 is left out, and LerTagCamada
                // restores it on load. Any other value is written in the pt-BR culture, so 0.75
                // becomes "0,75".
                if (camada.TranslacaoParallax != 1f)
                {
                    arquivoXml.WriteAttributeString("TranslacaoParallax", camada.TranslacaoParallax.ToString(CultureInfo));
                }
                // The same rule applies with a default of 0.5. For example a layer with 1 and 0.5
                // produces a bare Camada tag with no attributes.
                if (camada.EscalaParallax != 0.5f)
                {
                    arquivoXml.WriteAttributeString("EscalaParallax", camada.EscalaParallax.ToString(CultureInfo));
                }

                arquivoXml.WriteStartElement("QuadrosChave");
                foreach (QuadroChaveAnimacao quadroChaveAnimacao in camada.QuadrosChave)
                {
                    arquivoXml.WriteStartElement("QuadroChave");
                    arquivoXml.WriteAttributeString("FrameInicial", quadroChaveAnimacao.FrameInicial.ToString());
                    arquivoXml.WriteAttributeString("DuracaoFrames", quadroChaveAnimacao.DuracaoFrames.ToString());
                    // Both enums are written as integers, which the Enum.TryParse calls in
                    // LerTagQuadroChaveAnimacao accept.
                    arquivoXml.WriteAttributeString("TipoEspelhamento", ((int)quadroChaveAnimacao.TipoEspelhamento).ToString());
                    arquivoXml.WriteAttributeString("TipoRotacao", ((int)quadroChaveAnimacao.TipoRotacao).ToString());

                    // Optional children are written only when set, mirroring the null results the
                    // reader gives for absent tags.
                    if (quadroChaveAnimacao.ReferenciaCelula is ReferenciaCelula)
                    {
                        arquivoXml.WriteStartElement("ReferenciaCelula");
                        arquivoXml.WriteAttributeString("IdCelula", quadroChaveAnimacao.ReferenciaCelula.IdCelula);
                        arquivoXml.WriteAttributeString("IdSpriteSheet", quadroChaveAnimacao.ReferenciaCelula.IdSpriteSheet);
                        arquivoXml.WriteEndElement();
                    }
                    if (quadroChaveAnimacao.Origem is Vector2)
                    {
                        arquivoXml.WriteStartElement("Origem");
                        // X and Y are formatted with the current culture's default float format,
                        // while the reader parses them as integers.
                        arquivoXml.WriteAttributeString("X", quadroChaveAnimacao.Origem.Value.X.ToString());
                        arquivoXml.WriteAttributeString("Y", quadroChaveAnimacao.Origem.Value.Y.ToString());
                        arquivoXml.WriteEndElement();
                    }

                    arquivoXml.WriteEndElement();
                }
                // This closes QuadrosChave, and the next call closes the Camada element.
                arquivoXml.WriteEndElement();

                arquivoXml.WriteEndElement();
            }
            // This closes Camadas, and the last call closes the plane element named by nomeTag.
            arquivoXml.WriteEndElement();

            arquivoXml.WriteEndElement();
        }
        #endregion
        #endregion
    }
}
