using System.Xml.Linq;

namespace Modifiers
{
	/// <summary>
	/// A change to a value, read from an XML element named in XmlToTypeMappings (see
	/// Description.ParseValueModifiersFromChildXmlElement).
	/// </summary>
	public abstract class ValueModifier
	{
		public abstract void InitializeFromXml(XElement element);
	}
}
