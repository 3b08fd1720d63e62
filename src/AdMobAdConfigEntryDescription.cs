/*
 * After base parsing, reads the adUnitId attribute with a null default and passes it to each
 * AdMobInterstitialAd it creates.
 */
using System.Xml.Linq;

public class AdMobAdConfigEntryDescription : AdConfigEntryDescription
{
	public string adUnitId;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		adUnitId = Description.ParseStringXmlAttribute(element, "adUnitId", null);
	}

	public override InterstitialAd CreateInterstitialAd()
	{
		return new AdMobInterstitialAd(adUnitId);
	}
}
