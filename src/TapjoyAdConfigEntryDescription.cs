/// <summary>
/// Config entry that creates a new TapjoyInterstitialAd for every CreateInterstitialAd call.
/// </summary>
public class TapjoyAdConfigEntryDescription : AdConfigEntryDescription
{
	public override InterstitialAd CreateInterstitialAd()
	{
		return new TapjoyInterstitialAd();
	}
}
