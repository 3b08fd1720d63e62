/*
 * Static front for Chartboost. It forwards Init, caching and more-apps calls to one shared
 * ChartboostBase and relays back-end callbacks to static events, raising each only when it has
 * subscribers. Init sets initialized after the base call returns, and IsSupported only checks that
 * the base instance is not null.
 */
using System;

public class ChartboostAccess
{
	/// <summary>
	/// Every call below goes through this instance, so assigning another ChartboostBase swaps the
	/// back end for all of them.
	/// </summary>
	public static ChartboostBase chartboostBase = new ChartboostAndroidBase();

	public static bool initialized;

	public static event Action<string> didFinishInterstitialEvent;

	public static event Action<string> didFinishMoreAppsEvent;

	public static event Action didFailToLoadMoreAppsEvent;

	public static void OnDidFinishInterstitialEvent(string message)
	{
		if (ChartboostAccess.didFinishInterstitialEvent != null)
		{
			ChartboostAccess.didFinishInterstitialEvent(message);
		}
	}

	public static void OnDidFinishMoreAppsEvent(string message)
	{
		if (ChartboostAccess.didFinishMoreAppsEvent != null)
		{
			ChartboostAccess.didFinishMoreAppsEvent(message);
		}
	}

	public static void OnDidFailToLoadMoreAppsEvent()
	{
		if (ChartboostAccess.didFailToLoadMoreAppsEvent != null)
		{
			ChartboostAccess.didFailToLoadMoreAppsEvent();
		}
	}

	public static bool IsSupported()
	{
		return chartboostBase != null;
	}

	public static void Init(string appId, string appSignature)
	{
		chartboostBase.Init(appId, appSignature);
		initialized = true;
	}

	public static void CacheMoreApps()
	{
		chartboostBase.CacheMoreApps();
	}

	public static bool HasCachedMoreApps()
	{
		return chartboostBase.HasCachedMoreApps();
	}

	public static void ShowMoreApps()
	{
		chartboostBase.ShowMoreApps();
	}
}
