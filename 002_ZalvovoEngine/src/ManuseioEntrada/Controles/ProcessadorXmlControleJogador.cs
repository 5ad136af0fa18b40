/*
 * Loads and saves one player's input bindings in a shared XML configuration file. Its
 * Configuracoes root holds one ControleJogador element per player, matched by the numeric value of
 * the player index in its IndiceJogador attribute. Loading maps every command to an input, or to
 * null when unbound, and also builds a separate map of shortcuts. Each input element becomes a
 * keyboard, generic-controller or Controle360 input bound to a device from
 * GerenciadorDispositivosEntrada. Saving reloads the file, rebuilds that player's element from a
 * ControleJogador and swaps it in, leaving the other players' elements as they were.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;
using Zalvovo.Engine.ManuseioEntrada.GamePadsGenericos;

namespace Zalvovo.Engine.ManuseioEntrada.Controles
{
    public static class ProcessadorXmlControleJogador
    {
        public static ControleJogador Carregar(string pathArquivoXml, PlayerIndex indiceJogador, GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada)
        {
            var xmlReaderControle = new XmlDocument();
            // Clearing XmlResolver stops Load from fetching any external DTDs or entities the file
            // might reference.
            xmlReaderControle.XmlResolver = null;
            xmlReaderControle.Load(pathArquivoXml);
            XmlNode tagConfiguracoes = xmlReaderControle.SelectSingleNode("Configuracoes");
            if (tagConfiguracoes == null)
                throw new TagInexistenteException("Configuracoes", null);
            // GetHashCode on an int-backed enum returns its underlying value, so PlayerIndex.Two
            // selects ControleJogador[@IndiceJogador='1']. A missing element for that player
            // throws.
            XmlNode tagControle = tagConfiguracoes.SelectSingleNode("ControleJogador[@IndiceJogador='" +
                                                                    indiceJogador.GetHashCode() + "']");
            if (tagControle == null) throw new TagInexistenteException("ControleJogador", tagConfiguracoes);
            return LerTagControleJogador(tagControle, gerenciadorDispositivosEntrada);
        }

        private static ControleJogador LerTagControleJogador(XmlNode tagControle, GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada)
        {
            // Every command except Nenhum and those for which CompostoPorCombinacoes returns true
            // is preset to null, so commands absent from the file still appear as keys. Shortcuts
            // get no preset and hold only what Atalhos lists.
            IDictionary<Comando, Entrada> entradasPorComando = new Dictionary<Comando, Entrada>();
            IDictionary<Comando, Entrada> atalhosPorComando = new Dictionary<Comando, Entrada>(4);

            foreach (Comando comando in Enum.GetValues(typeof(Comando)))
            {
                if (comando != Comando.Nenhum && !EnumExtension.CompostoPorCombinacoes(comando))
                {
                    entradasPorComando.Add((Comando) Enum.Parse(typeof (Comando), comando.ToString()), null);
                }
            }
            // The index is parsed from the element's own attribute, which matches the requested
            // player because the XPath selected on it.
            var indiceJogador = (PlayerIndex)Int32.Parse(tagControle.Attributes["IndiceJogador"].Value);

            XmlNode tagEntradas = tagControle.SelectSingleNode("Entradas");
            // Entries are stored through the indexer, so a later element for the same command
            // replaces an earlier one, and a command outside the preset keys is added.
            foreach (XmlNode noEntrada in tagEntradas.ChildNodes)
            {
                KeyValuePair<Comando, Entrada> entrada = LerTagEntrada(noEntrada, gerenciadorDispositivosEntrada);
                entradasPorComando[entrada.Key] = entrada.Value;
            }

            XmlNode tagAtalhos = tagControle.SelectSingleNode("Atalhos");
            foreach (XmlNode noEntrada in tagAtalhos.ChildNodes)
            {
                KeyValuePair<Comando, Entrada> entrada = LerTagEntrada(noEntrada, gerenciadorDispositivosEntrada);
                atalhosPorComando[entrada.Key] = entrada.Value;
            }

            return new ControleJogador(indiceJogador, entradasPorComando, atalhosPorComando);
        }

        /// <summary>
        /// The element name picks the input type and device. The keyboard is the manager's
        /// DispositivoTeclado, generic controllers are found by instance Guid, and 360 controllers
        /// are found by PlayerIndex. An unrecognised element name leaves the input null, so that
        /// command stays unbound.
        /// </summary>
        private static KeyValuePair<Comando, Entrada> LerTagEntrada(XmlNode tagEntrada, GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada)
        {
            Entrada entrada = null;
            DispositivoTeclado dispositivoTeclado = gerenciadorDispositivosEntrada.DispositivoTeclado;
            // Comando, Tecla, Botao and IndiceControle hold enum values as integers, and
            // Int32.Parse throws FormatException on non-numeric text.
            var comando = (Comando) Int32.Parse(tagEntrada.Attributes["Comando"].Value);

            switch (tagEntrada.Name)
            {
                case "EntradaTeclado":
                    var tecla = (Keys) Int32.Parse(tagEntrada.Attributes["Tecla"].Value);
                    entrada = new EntradaTeclado(tecla, dispositivoTeclado);
                    break;

                case "EntradaControleGenerico":
                    var botao = (BotoesGenericos) Int32.Parse(tagEntrada.Attributes["Botao"].Value);
                    var guidInstancia = new Guid(tagEntrada.Attributes["GuidControle"].Value);
                    DispositivoControleGenerico dispCtl = gerenciadorDispositivosEntrada.ObterControleGenerico(guidInstancia);
                    entrada = new EntradaControleGenerico(botao, dispCtl);
                    break;

                case "EntradaControle360":
                    var botao360 = (Buttons)Int32.Parse(tagEntrada.Attributes["Botao"].Value);
                    var indice = (PlayerIndex)Int32.Parse(tagEntrada.Attributes["IndiceControle"].Value);
                    DispositivoControle360 dispCtl360 = gerenciadorDispositivosEntrada.Controle360PorIndice(indice);
                    entrada = new EntradaControle360(botao360, dispCtl360);
                    break;
            }

            return new KeyValuePair<Comando, Entrada>(comando, entrada);
        }

        /// <summary>
        /// The file must already exist with a Configuracoes root and an element for indiceJogador.
        /// The old element is located by that parameter, while the new element's IndiceJogador
        /// comes from controleJogador.
        /// </summary>
        public static void Salvar(string pathArquivoXml, PlayerIndex indiceJogador, ControleJogador controleJogador)
        {
            var xmlReaderControle = new XmlDocument();
            xmlReaderControle.XmlResolver = null;
            xmlReaderControle.Load(pathArquivoXml);
            XmlNode tagConfiguracoes = xmlReaderControle.SelectSingleNode("Configuracoes");

            XmlNode tagControleAntigo = tagConfiguracoes.SelectSingleNode("ControleJogador[@IndiceJogador='" +
                                                                           indiceJogador.GetHashCode() + "']");
            XmlElement tagControle = GerarTagControlesJogador(controleJogador, xmlReaderControle);
            // ReplaceChild puts the new element at the old one's position, which keeps the order
            // of the other players' elements. Save then rewrites the whole file.
            xmlReaderControle.SelectSingleNode("Configuracoes").ReplaceChild(tagControle, tagControleAntigo);
            xmlReaderControle.Save(pathArquivoXml);
        }

        private static XmlElement GerarTagControlesJogador(ControleJogador controleJogador, XmlDocument arquivoXml)
        {
            XmlElement tagControles = arquivoXml.CreateElement("ControleJogador");
            EscreverTagControleJogador(controleJogador, tagControles, arquivoXml);

            return tagControles;
        }

        private static void EscreverTagControleJogador(ControleJogador controleJogador, XmlElement tagControleJogador,
            XmlDocument arquivoXml)
        {
            // Both containers are filled first and appended afterwards, Entradas before Atalhos,
            // using the names LerTagControleJogador looks up.
            XmlElement tagEntradas = arquivoXml.CreateElement("Entradas");
            XmlElement tagAtalhos = arquivoXml.CreateElement("Atalhos");
            tagControleJogador.SetAttribute("IndiceJogador", controleJogador.IndiceJogador.GetHashCode().ToString());

            foreach(KeyValuePair<Comando, Entrada> entradaPorComando in controleJogador.EntradasPorComando)
            {
                EscreverTagEntrada(entradaPorComando, tagEntradas, arquivoXml);
            }

            foreach(KeyValuePair<Comando, Entrada> entradaPorComando in controleJogador.AtalhosPorComando)
            {
                EscreverTagEntrada(entradaPorComando, tagAtalhos, arquivoXml);
            }

            tagControleJogador.AppendChild(tagEntradas);
            tagControleJogador.AppendChild(tagAtalhos);
        }

        private static void EscreverTagEntrada(KeyValuePair<Comando, Entrada> entradaPorComando, XmlNode tagParent, XmlDocument arquivoXml)
        {
            // Unbound commands are skipped, so the null presets are not written; they reappear as
            // null through the preset on the next load.
            if (entradaPorComando.Value == null)
                return;
            XmlElement tag = null;

            if (entradaPorComando.Value is EntradaTeclado)
            {
                tag = arquivoXml.CreateElement("EntradaTeclado");
                // Values are written as the integers that LerTagEntrada parses back with
                // Int32.Parse.
                tag.SetAttribute("Comando", entradaPorComando.Key.GetHashCode().ToString());
                tag.SetAttribute("Tecla", entradaPorComando.Value.EnumEntrada.GetHashCode().ToString());
            }
            else if (entradaPorComando.Value is EntradaControleGenerico)
            {
                // The device Guid is stored so that loading can ask the manager for the same
                // generic controller.
                var dispCtl = (entradaPorComando.Value as EntradaControleGenerico).DispositivoCorrespondente as DispositivoControleGenerico;

                tag = arquivoXml.CreateElement("EntradaControleGenerico");
                tag.SetAttribute("Comando", entradaPorComando.Key.GetHashCode().ToString());
                tag.SetAttribute("Botao", entradaPorComando.Value.EnumEntrada.GetHashCode().ToString());
                tag.SetAttribute("GuidControle", dispCtl.GuidInstancia.ToString());
            }
            else if (entradaPorComando.Value is EntradaControle360)
            {
                var dispCtl360 = (entradaPorComando.Value as EntradaControle360).DispositivoCorrespondente as DispositivoControle360;

                tag = arquivoXml.CreateElement("EntradaControle360");
                tag.SetAttribute("Comando", entradaPorComando.Key.GetHashCode().ToString());
                tag.SetAttribute("Botao", entradaPorComando.Value.EnumEntrada.GetHashCode().ToString());
                // The controller's own player index is stored, and it may differ from the index of
                // the player whose bindings these are.
                tag.SetAttribute("IndiceControle", dispCtl360.IndiceJogador.GetHashCode().ToString());
            }

            tagParent.AppendChild(tag);
        }
    }
}
