using System;
using EventExtension;

/// <summary>
/// Base for full-screen ads that are preloaded and shown later. Subclasses call
/// OnPreloadComplete once per Preload and OnAdDismissed when a shown ad is closed, so listeners
/// learn the outcome.
/// </summary>
public abstract class InterstitialAd
{
	public abstract bool IsSupported();

	public abstract void Preload();

	public abstract void ShowPreloadedAd();

	/// <summary>
	/// Stops listening to the provider; the ad is not used again.
	/// </summary>
	public abstract void Remove();

	public event Action<InterstitialAd, bool> PreloadCompleteEvent;

	public event Action<InterstitialAd> AdDismissedEvent;

	/// <summary>
	/// Passes this ad with the result so one handler can serve several ads.
	/// </summary>
	protected void OnPreloadComplete(bool success)
	{
		PreloadCompleteEvent.Fire(this, success);
	}

	protected void OnAdDismissed()
	{
		AdDismissedEvent.Fire(this);
	}
}
