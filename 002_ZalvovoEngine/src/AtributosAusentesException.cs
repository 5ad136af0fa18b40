/*
 * XML error for a node with no attribute collection; its message names the tag.
 */
using System.Xml;

namespace Zalvovo.Engine
{
	public class AtributosAusentesException : XmlException
	{
		public XmlNode Tag { get; private set; }

		public AtributosAusentesException(XmlNode tag)
			: base("A tag " + tag.Name + " não possui atributos.")
		{
			Tag = tag;
		}
	}
}
