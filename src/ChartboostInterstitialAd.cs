/// <summary>
/// Chartboost interstitial, supported only when ChartboostAccess has a back end and has been
/// initialized. Remove unsubscribes its finished-event handler, which reports dismissal through the
/// base class.
/// </summary>
public class ChartboostInterstitialAd : InterstitialAd
{
	public override void ShowPreloadedAd()
	{
	}

	public override void Preload()
	{
	}

	public override void Remove()
	{
		ChartboostAccess.didFinishInterstitialEvent -= OnDidFinishInterstitialEvent;
		RemovePreloadListeners();
	}

	private void OnDidFinishInterstitialEvent(string message)
	{
		OnAdDismissed();
	}

	private void RemovePreloadListeners()
	{
	}

	public override bool IsSupported()
	{
		return ChartboostAccess.IsSupported() && ChartboostAccess.initialized;
	}
}
