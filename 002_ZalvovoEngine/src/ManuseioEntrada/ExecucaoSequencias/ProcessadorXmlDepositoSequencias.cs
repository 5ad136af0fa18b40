/*
 * Builds a DepositoSequencias from an XML file. The root DepositoSequencias element must hold a
 * Sequencias element, and each of its Sequencia children becomes a Sequencia object. Each
 * Sequencia carries optional lists built from Passo and Condicao elements, and those in turn read
 * Comando elements. Every level checks its required attributes and child tags first and throws a
 * specific exception naming the offending node, so one malformed part aborts the whole load
 * instead of being skipped. At each list level, nodes with other names are ignored.
 */
using System.Collections.Generic;
using System.Xml;
using Zalvovo.Engine.ManuseioEntrada.Controles;

namespace Zalvovo.Engine.ManuseioEntrada.ExecucaoSequencias
{
    public static class ProcessadorXmlDepositoSequencias
    {
        #region Métodos públicos

        public static DepositoSequencias Carregar(string pathArquivoXml)
        {
            var xmlDoc = new XmlDocument();
            // With XmlResolver set to null, loading does not fetch external DTDs or entities.
            xmlDoc.XmlResolver = null;
            // Backslashes in the path become the platform separator, so a path written as
            // "dados\seq.xml" also loads where the separator is '/'.
            xmlDoc.Load(pathArquivoXml.Replace('\\', System.IO.Path.DirectorySeparatorChar));

            // On the document itself this matches only a root element named DepositoSequencias.
            var tagDepositoSequencias = xmlDoc.SelectSingleNode("DepositoSequencias");
            if (tagDepositoSequencias == null)
                throw new TagInexistenteException("DepositoSequencias", null);

            return LerTagDepositoSequencias(tagDepositoSequencias);
        }

        #endregion

        #region Métodos auxiliares

        private static DepositoSequencias LerTagDepositoSequencias(XmlNode tagDepositoSequencias)
        {
            // tag sequencias
            var tagSequencias = tagDepositoSequencias.SelectSingleNode("Sequencias");
            if (tagSequencias == null)
                throw new TagInexistenteException("Sequencias", tagDepositoSequencias);

            var sequenciasPorId = new Dictionary<string, Sequencia>();
            // The deposit is created around the empty dictionary before it is filled; this works
            // because it keeps the same dictionary instance, so entries added afterwards are
            // visible through it.
            var deposito = new DepositoSequencias(sequenciasPorId);

            // sequências
            LerTagSequencias(tagSequencias, sequenciasPorId);

            return deposito;
        }
        
        private static void LerTagSequencias(XmlNode tagSequencias, IDictionary<string, Sequencia> sequenciasPorId)
        {
            // Enumerating an XmlNode yields its child nodes, so whitespace, comments and elements
            // not named Sequencia are skipped here.
            foreach (var tagSequenciaO in tagSequencias)
            {
                var tagSequencia = tagSequenciaO as XmlNode;
                if (tagSequencia == null || tagSequencia.Name != "Sequencia") continue;

                var sequencia = LerTagSequencia(tagSequencia);
                // Assigning through the indexer means a later Sequencia with a repeated Id
                // replaces the earlier one instead of failing.
                sequenciasPorId[sequencia.Id] = sequencia;
            }
        }

        private static Sequencia LerTagSequencia(XmlNode tagSequencia)
        {
            // Every required attribute is checked for presence before any parsing, so a missing
            // one raises AtributoInexistenteException while a present but unparsable one raises
            // AtributoInvalidoException.
            if (tagSequencia.Attributes == null)
                throw new AtributosAusentesException(tagSequencia);
            if (tagSequencia.Attributes["Id"] == null)
                throw new AtributoInexistenteException("Id", tagSequencia);
            if (tagSequencia.Attributes["ConsideraLadoHorizontal"] == null)
                throw new AtributoInexistenteException("ConsideraLadoHorizontal", tagSequencia);
            if (tagSequencia.Attributes["FramesParaEsperar"] == null)
                throw new AtributoInexistenteException("FramesParaEsperar", tagSequencia);

            var id = tagSequencia.Attributes["Id"].Value;

            bool consideraLadoHorizontal;
            // bool.TryParse accepts "true" or "false" in any letter case; text such as "1" or
            // "yes" fails.
            if (!bool.TryParse(tagSequencia.Attributes["ConsideraLadoHorizontal"].Value, out consideraLadoHorizontal))
                throw new AtributoInvalidoException(tagSequencia, tagSequencia.Attributes["ConsideraLadoHorizontal"]);

            int framesPraEsperar;
            if (!int.TryParse(tagSequencia.Attributes["FramesParaEsperar"].Value, out framesPraEsperar))
                throw new AtributoInvalidoException(tagSequencia, tagSequencia.Attributes["FramesParaEsperar"]);

            // tag passos
            var tagPassos = tagSequencia.SelectSingleNode("Passos");
            // Passos and Condicoes are optional tags; when either is missing the sequence gets an
            // empty list, not null.
            var passos = LerTagPassos(tagPassos);

            // tag condicoes
            var tagCondicoes = tagSequencia.SelectSingleNode("Condicoes");
            var condicoes = LerTagCondicoes(tagCondicoes);

            return new Sequencia
            {
                Id = id,
                ConsideraLadoHorizontal = consideraLadoHorizontal,
                FramesParaEsperar = framesPraEsperar,
                Passos = passos,
                Condicoes = condicoes
            };
        }

        private static List<Passo> LerTagPassos(XmlNode tagPassos)
        {
            var passos = new List<Passo>();

            // independente do tipo do passo, se não há tag Passos, então não há passos
            if (tagPassos == null)
                return passos;

            // Only Passo children are read, in document order, so the list keeps the order the
            // steps are written in the file.
            foreach (var tagPassoO in tagPassos.ChildNodes)
            {
                var tagPasso = tagPassoO as XmlNode;
                if (tagPasso == null || tagPasso.Name != "Passo") continue;

                var passo = LerTagPasso(tagPasso);
                if (passo != null)
                    passos.Add(passo);
            }

            return passos;
        }

        private static Passo LerTagPasso(XmlNode tagPasso)
        {
            if (tagPasso.Attributes == null)
                throw new AtributosAusentesException(tagPasso);
            if (tagPasso.Attributes["Tipo"] == null)
                throw new AtributoInexistenteException("Tipo", tagPasso);
            if (tagPasso.Attributes["MinimoFramesDecorridos"] == null)
                throw new AtributoInexistenteException("MinimoFramesDecorridos", tagPasso);
            if (tagPasso.Attributes["MaximoFramesDecorridos"] == null)
                throw new AtributoInexistenteException("MaximoFramesDecorridos", tagPasso);

            TipoPasso tipo;
            // Enum.TryParse here is case-sensitive and also accepts numeric text, so a value like
            // Tipo="1" parses even when no member is named that way.
            if (!System.Enum.TryParse(tagPasso.Attributes["Tipo"].Value, out tipo))
                throw new AtributoInvalidoException(tagPasso, tagPasso.Attributes["Tipo"]);

            int minimoFramesDecorridos;
            // Both frame limits must parse as int; a value like "10.5" or one beyond int range
            // fails.
            if (!int.TryParse(tagPasso.Attributes["MinimoFramesDecorridos"].Value, out minimoFramesDecorridos))
                throw new AtributoInvalidoException(tagPasso, tagPasso.Attributes["MinimoFramesDecorridos"]);

            int maximoFramesDecorridos;
            if (!int.TryParse(tagPasso.Attributes["MaximoFramesDecorridos"].Value, out maximoFramesDecorridos))
                throw new AtributoInvalidoException(tagPasso, tagPasso.Attributes["MaximoFramesDecorridos"]);

            // tag comandos
            var tagComandos = tagPasso.SelectSingleNode("Comandos");
            // Unlike the forbidden-commands list, a Passo must contain a Comandos tag, although
            // that tag may hold no Comando children.
            if (tagComandos == null)
                throw new TagInexistenteException("Comandos", tagPasso);
            
            var comandos = LerTagComandos(tagComandos);

            // tag comandos proibidos no caminho
            var tagComandosProibidosNoCaminho = tagPasso.SelectSingleNode("ComandosProibidosNoCaminho");
            // A missing ComandosProibidosNoCaminho tag yields an empty array.
            var comandosProibidosNoCaminho = LerTagComandos(tagComandosProibidosNoCaminho);

            return new Passo
            {
                Comandos = comandos,
                Tipo = tipo,
                ComandosProibidosNoCaminho = comandosProibidosNoCaminho,
                MaximoFramesDecorridos = maximoFramesDecorridos,
                MinimoFramesDecorridos = minimoFramesDecorridos
            };
        }

        private static Comando[] LerTagComandos(XmlNode tagComandos)
        {
            var comandos = new List<Comando>();

            // independente do tipo do passo, se não há tag Comandos, então não há comandos
            if (tagComandos == null)
                return comandos.ToArray();

            // Each Comando child is parsed in document order, and a single invalid Valor aborts
            // the whole load.
            foreach (var tagComandoO in tagComandos.ChildNodes)
            {
                var tagComando = tagComandoO as XmlNode;
                if (tagComando == null || tagComando.Name != "Comando") continue;

                var comando = LerTagComando(tagComando);
                comandos.Add(comando);
            }

            return comandos.ToArray();
        }

        private static List<Condicao> LerTagCondicoes(XmlNode tagCondicoes)
        {
            var condicoes = new List<Condicao>();

            // A missing Condicoes tag yields an empty list.
            if (tagCondicoes == null)
                return condicoes;

            foreach (var tagCondicaoO in tagCondicoes.ChildNodes)
            {
                var tagCondicao = tagCondicaoO as XmlNode;
                if (tagCondicao == null || tagCondicao.Name != "Condicao") continue;

                var condicao = LerTagCondicao(tagCondicao);
                if (condicao != null)
                    condicoes.Add(condicao);
            }

            return condicoes;
        }

        private static Condicao LerTagCondicao(XmlNode tagCondicao)
        {
            if (tagCondicao.Attributes == null)
                throw new AtributosAusentesException(tagCondicao);
            if (tagCondicao.Attributes["Tipo"] == null)
                throw new AtributoInexistenteException("Tipo", tagCondicao);
            if (tagCondicao.Attributes["Frame"] == null)
                throw new AtributoInexistenteException("Frame", tagCondicao);

            TipoCondicao tipo;
            if (!System.Enum.TryParse(tagCondicao.Attributes["Tipo"].Value, out tipo))
                throw new AtributoInvalidoException(tagCondicao, tagCondicao.Attributes["Tipo"]);

            int frame;
            // Frame must parse as an int, with the same rules as the frame limits of a Passo.
            if (!int.TryParse(tagCondicao.Attributes["Frame"].Value, out frame))
                throw new AtributoInvalidoException(tagCondicao, tagCondicao.Attributes["Frame"]);

            // tag comando
            var tagComando = tagCondicao.SelectSingleNode("Comando");
            // SelectSingleNode returns only the first Comando child of a Condicao, so any further
            // Comando elements are ignored.
            if (tagComando == null)
                throw new TagInexistenteException("Comando", tagCondicao);
            
            var comando = LerTagComando(tagComando);

            return new Condicao
            {
                Comando = comando,
                Frame = frame,
                Tipo = tipo
            };
        }

        private static Comando LerTagComando(XmlNode tagComando)
        {
            if (tagComando.Attributes == null)
                throw new AtributosAusentesException(tagComando);
            if (tagComando.Attributes["Valor"] == null)
                throw new AtributoInexistenteException("Valor", tagComando);

            Comando comandoEscolhido;
            // Valor is parsed with the same case-sensitive, numeric-accepting Enum.TryParse rules
            // as Tipo.
            if (!System.Enum.TryParse(tagComando.Attributes["Valor"].Value, out comandoEscolhido))
                throw new AtributoInvalidoException(tagComando, tagComando.Attributes["Valor"]);

            return comandoEscolhido;
        }

        #endregion
    }
}
