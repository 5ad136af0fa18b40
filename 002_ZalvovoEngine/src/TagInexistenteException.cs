/*
 * An XML exception for a missing tag that keeps the tag name and, when given, its parent node.
 */
using System.Xml;

namespace Zalvovo.Engine
{
	public class TagInexistenteException : XmlException
	{
		public string NomeTag { get; private set; }

		public XmlNode ParentTag { get; private set; }

		/// <summary>
		/// With a null parent the message refers to the whole document; otherwise it names
		/// parentTag.Name.
		/// </summary>
		public TagInexistenteException(string nomeTag, XmlNode parentTag = null)
			: base((parentTag == null ? "A tag " + nomeTag + " não foi encontrada no documento."
			: "A tag " + nomeTag + " não foi encontrada na tag " + parentTag.Name + "."))
		{
			NomeTag = nomeTag;
			ParentTag = parentTag;
		}
	}
}
