/// <summary>
/// Config entry returning a new HeyzapInterstitialAd from each CreateInterstitialAd call.
/// </summary>
public class HeyzapAdConfigEntyrDescription : AdConfigEntryDescription
{
	public override InterstitialAd CreateInterstitialAd()
	{
		return new HeyzapInterstitialAd();
	}
}
