/// <summary>
/// Tapjoy interstitial whose Preload reports success at once when a full-screen ad is ready.
/// Otherwise it subscribes to Tapjoy's load events and starts a fetch, and either outcome
/// unsubscribes both handlers before reporting the result. Support follows Tapjoy.IsSupported.
/// </summary>
public class TapjoyInterstitialAd : InterstitialAd
{
	public override void Preload()
	{
		if (Tapjoy.IsFullScreenAdReady())
		{
			OnPreloadComplete(true);
			return;
		}
		Tapjoy.GetFullScreenAdSucceeded += OnGetFullScreenAdSucceeded;
		Tapjoy.GetFullScreenAdFailed += OnGetFullScreenAdFailed;
		Tapjoy.GetFullScreenAd();
	}

	public override void ShowPreloadedAd()
	{
		if (Tapjoy.IsFullScreenAdReady())
		{
		}
	}

	private void RemovePreloadingListeners()
	{
		Tapjoy.GetFullScreenAdSucceeded -= OnGetFullScreenAdSucceeded;
		Tapjoy.GetFullScreenAdFailed -= OnGetFullScreenAdFailed;
	}

	public override void Remove()
	{
	}

	public override bool IsSupported()
	{
		return Tapjoy.IsSupported();
	}

	private void OnGetFullScreenAdSucceeded()
	{
		RemovePreloadingListeners();
		OnPreloadComplete(true);
	}

	private void OnGetFullScreenAdFailed()
	{
		RemovePreloadingListeners();
		OnPreloadComplete(false);
	}
}
