/*
 * Heyzap interstitial that maps ad state strings to base-class callbacks and reports itself
 * supported only on iOS and Android players.
 */
using UnityEngine;

public class HeyzapInterstitialAd : InterstitialAd
{
	public override void ShowPreloadedAd()
	{
	}

	public override void Preload()
	{
	}

	public override void Remove()
	{
		RemoveListener();
	}

	private void RemoveListener()
	{
	}

	private void OnAdEvent(string adState, string adTag)
	{
		// The states hide, failed and click each count as dismissal; available and fetched_failed
		// end preloading and detach the listener first. Any other state is ignored.
		if (adState == "hide")
		{
			OnAdDismissed();
		}
		else if (adState == "failed")
		{
			OnAdDismissed();
		}
		else if (adState == "click")
		{
			OnAdDismissed();
		}
		else if (adState == "available")
		{
			RemoveListener();
			OnPreloadComplete(true);
		}
		else if (adState == "fetched_failed")
		{
			RemoveListener();
			OnPreloadComplete(false);
		}
	}

	public override bool IsSupported()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			return true;
		}
		return false;
	}
}
