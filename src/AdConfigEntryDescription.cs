using System.Xml.Linq;

/// <summary>
/// Base for the descriptions of one ad placement of a provider: it makes the provider's ads.
/// Each kind of ad is null where the provider has none. The requirements (child "requirements")
/// say when a preloaded interstitial may be shown.
/// </summary>
public abstract class AdConfigEntryDescription : Description
{
	public Requirements.RequirementGroup requirements;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		requirements = ParseRequirementGroupFromChildXmlElement(element, "requirements");
	}

	public virtual InterstitialAd CreateInterstitialAd()
	{
		return null;
	}

	public virtual VideoAd CreateVideoAd()
	{
		return null;
	}

	public virtual MoreGamesAd CreateMoreGamesAd()
	{
		return null;
	}

	/// <summary>
	/// Entries without requirements may always be shown.
	/// </summary>
	public bool AreRequirementsSatisfied()
	{
		return requirements == null || requirements.IsSatisfied(null);
	}
}
