/// <summary>
/// Config entry whose CreateVideoAd returns a new AdColonyRewardedVideoAd on each call.
/// </summary>
public class AdColonyAdConfigEntryDescription : AdConfigEntryDescription
{
	public override VideoAd CreateVideoAd()
	{
		return new AdColonyRewardedVideoAd();
	}
}
