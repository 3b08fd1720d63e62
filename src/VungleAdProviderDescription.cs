/*
 * Reads the appId attribute with a null default, and Init passes it to VungleAccess.Init, which
 * keeps only the first non-null id.
 */
using System.Xml.Linq;

public class VungleAdProviderDescription : AdProviderDescription
{
	public string appId;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		appId = Description.ParseStringXmlAttribute(element, "appId", null);
	}

	public override void Init()
	{
		VungleAccess.Init(appId);
	}
}
