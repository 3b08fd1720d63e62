/// <summary>
/// Config entry that creates a Vungle rewarded video ad and a Vungle more-games ad.
/// </summary>
public class VungleAdConfigEntryDescription : AdConfigEntryDescription
{
	public override VideoAd CreateVideoAd()
	{
		return new VungleRewardedVideoAd();
	}

	public override MoreGamesAd CreateMoreGamesAd()
	{
		return new VungleMoreGamesAd();
	}
}
