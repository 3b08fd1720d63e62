/*
 * Reads advertiserId, conversionKey and overridePackageName attributes from XML, each with a null
 * default. Init passes all three to HasOffersAccess.Init, which only has an effect on its first
 * call.
 */
using System.Xml.Linq;

public class HasOffersAdProviderDescription : AdProviderDescription
{
	public string advertiserId;

	public string conversionKey;

	public string overridePackageName;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		advertiserId = Description.ParseStringXmlAttribute(element, "advertiserId", null);
		conversionKey = Description.ParseStringXmlAttribute(element, "conversionKey", null);
		overridePackageName = Description.ParseStringXmlAttribute(element, "overridePackageName", null);
	}

	public override void Init()
	{
		HasOffersAccess.Init(advertiserId, conversionKey, overridePackageName);
	}
}
