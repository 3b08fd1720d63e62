/// <summary>
/// Interstitial ad that holds the AdMob ad unit id. Its private handlers detach preload listeners
/// before reporting preload success or failure, or report dismissal through the base class;
/// IsSupported always returns true.
/// </summary>
public class AdMobInterstitialAd : InterstitialAd
{
	public string adUnitId;

	public AdMobInterstitialAd(string adUnitId)
	{
		this.adUnitId = adUnitId;
	}

	public override void ShowPreloadedAd()
	{
	}

	public override void Preload()
	{
	}

	public override void Remove()
	{
		RemovePreloadListeners();
	}

	private void RemovePreloadListeners()
	{
	}

	private void OnInterstitialReceivedAdEvent()
	{
		RemovePreloadListeners();
		OnPreloadComplete(true);
	}

	private void OnInterstitialFailedToReceiveAdEvent(string message)
	{
		RemovePreloadListeners();
		OnPreloadComplete(false);
	}

	private void onInterstitialDismissingScreenEvent()
	{
		OnAdDismissed();
	}

	public override bool IsSupported()
	{
		return true;
	}
}
