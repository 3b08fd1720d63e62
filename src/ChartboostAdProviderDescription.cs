/*
 * Reads appId and appSignature attributes from XML, with null defaults, and Init hands both to
 * ChartboostAccess.Init, which marks Chartboost initialized.
 */
using System.Xml.Linq;

public class ChartboostAdProviderDescription : AdProviderDescription
{
	public string appId;

	public string appSignature;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		appId = Description.ParseStringXmlAttribute(element, "appId", null);
		appSignature = Description.ParseStringXmlAttribute(element, "appSignature", null);
	}

	public override void Init()
	{
		ChartboostAccess.Init(appId, appSignature);
	}
}
