/*
 * XML error for an attribute whose value can't be used; the message quotes the tag, the attribute
 * name and its raw value.
 */
using System.Xml;

namespace Zalvovo.Engine
{
	public class AtributoInvalidoException : XmlException
	{
		public XmlNode Tag { get; private set; }

		public XmlAttribute Atributo { get; private set; }

		public AtributoInvalidoException(XmlNode tag, XmlAttribute atributo)
			: base("O atributo " + atributo.Name + " da tag " + tag.Name + " tem o valor inválido '" + atributo.Value + "'.")
		{
			Tag = tag;
			Atributo = atributo;
		}
	}
}
