/*
 * XML error raised when a tag lacks a required attribute; it keeps the attribute name and node,
 * and its message reads tag.Name.
 */
using System.Xml;

namespace Zalvovo.Engine
{
	public class AtributoInexistenteException : XmlException
	{
		public string NomeAtributo { get; private set; }

		public XmlNode Tag { get; private set; }

		public AtributoInexistenteException(string nomeAtributo, XmlNode tag)
			: base("O atributo " + nomeAtributo + " não foi encontrado na tag " + tag.Name + ".")
		{
			NomeAtributo = nomeAtributo;
			Tag = tag;
		}
	}
}
