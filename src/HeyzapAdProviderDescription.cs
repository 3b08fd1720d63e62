/*
 * After base parsing, reads publisherKey as a string and enableInterstitial and enableVideo as
 * booleans that default to false; its Init override does not use them.
 */
using System.Xml.Linq;

public class HeyzapAdProviderDescription : AdProviderDescription
{
	public string publisherKey;

	public bool enableInterstitial;

	public bool enableVideo;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		publisherKey = Description.ParseStringXmlAttribute(element, "publisherKey", null);
		enableInterstitial = Description.ParseBoolXmlAttribute(element, "enableInterstitial", false);
		enableVideo = Description.ParseBoolXmlAttribute(element, "enableVideo", false);
	}

	public override void Init()
	{
	}
}
