/*
 * Reads appId and zoneId attributes from XML, each with a null default, and Init passes them with
 * the game version to AdColonyAccess.Configure.
 */
using System.Xml.Linq;

public class AdcolonyAdProviderDescription : AdProviderDescription
{
	public string appId;

	public string zoneId;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		appId = Description.ParseStringXmlAttribute(element, "appId", null);
		zoneId = Description.ParseStringXmlAttribute(element, "zoneId", null);
	}

	public override void Init()
	{
		AdColonyAccess.Configure(GameVersion.APP_VERSION, appId, zoneId);
	}
}
