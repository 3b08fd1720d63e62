using System;
using UnityEngine;
using EventExtension;

/// <summary>
/// Keeps one interstitial ad, preloaded from an ad config entry, until it is shown.
/// </summary>
public static class InterstitialAdManager
{
	/// <summary>
	/// Raised when the shown ad is closed.
	/// </summary>
	public static event Action AdDismissedEvent;

	private static AdConfigEntryDescription adConfigEntryDescription;

	private static InterstitialAd interstitialAd;

	private static bool preloaded;

	private static bool displayedAd;

	private static float lastDisplayedAdTime;

	/// <summary>
	/// Preloads the interstitial of the ad config entry with this id. An ad of that entry that is
	/// already loading or loaded is kept unless forceReload is set. Nothing is loaded when the
	/// entry has no interstitial or its provider is not supported here.
	/// </summary>
	public static void PreloadInterstitialAd(int adConfigEntryDescriptionId, bool forceReload)
	{
		if (!forceReload && interstitialAd != null && adConfigEntryDescription.id == adConfigEntryDescriptionId)
		{
			return;
		}
		RemoveInterstitialAd();

		AdConfigEntryDescription description = DescriptionDatabase.FindDescription<AdConfigEntryDescription>(adConfigEntryDescriptionId);
		if (description == null)
		{
			return;
		}
		InterstitialAd ad = description.CreateInterstitialAd();
		if (ad == null || !ad.IsSupported())
		{
			return;
		}

		adConfigEntryDescription = description;
		interstitialAd = ad;
		ad.PreloadCompleteEvent += OnPreloadComplete;
		ad.AdDismissedEvent += OnAdDismissed;
		ad.Preload();
	}

	public static bool IsReadyToShow()
	{
		return interstitialAd != null && preloaded;
	}

	/// <summary>
	/// Whether the requirements of the preloaded ad's config entry allow showing it now.
	/// </summary>
	public static bool ArePreloadedAdRequirementsSatisfied()
	{
		return adConfigEntryDescription != null && adConfigEntryDescription.AreRequirementsSatisfied();
	}

	/// <summary>
	/// Shows the preloaded ad; nothing happens when none is ready.
	/// </summary>
	public static void Show()
	{
		if (IsReadyToShow())
		{
			preloaded = false;
			displayedAd = true;
			lastDisplayedAdTime = Time.realtimeSinceStartup;
			interstitialAd.ShowPreloadedAd();
		}
	}

	/// <summary>
	/// float.MaxValue before the first ad is shown.
	/// </summary>
	public static float MinutesSinceLastDisplayedAd()
	{
		if (!displayedAd)
		{
			return float.MaxValue;
		}
		return (Time.realtimeSinceStartup - lastDisplayedAdTime) / 60f;
	}

	/// <summary>
	/// A failed preload drops the ad, so the next preload tries again.
	/// </summary>
	private static void OnPreloadComplete(InterstitialAd ad, bool success)
	{
		preloaded = success;
		if (!success)
		{
			RemoveInterstitialAd();
		}
	}

	/// <summary>
	/// A shown ad is used up.
	/// </summary>
	private static void OnAdDismissed(InterstitialAd ad)
	{
		RemoveInterstitialAd();
		AdDismissedEvent.Fire();
	}

	private static void RemoveInterstitialAd()
	{
		if (interstitialAd != null)
		{
			interstitialAd.PreloadCompleteEvent -= OnPreloadComplete;
			interstitialAd.AdDismissedEvent -= OnAdDismissed;
			interstitialAd.Remove();
		}
		interstitialAd = null;
		adConfigEntryDescription = null;
		preloaded = false;
	}
}
