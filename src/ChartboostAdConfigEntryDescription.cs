/// <summary>
/// Config entry creating a new ChartboostInterstitialAd on each CreateInterstitialAd call.
/// </summary>
public class ChartboostAdConfigEntryDescription : AdConfigEntryDescription
{
	public override InterstitialAd CreateInterstitialAd()
	{
		return new ChartboostInterstitialAd();
	}
}
