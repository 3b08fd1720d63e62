/*
 * Static Vungle front that forwards init, availability and play calls to a private VungleBase and
 * raises static events for ad start, ad end, rewarded end and view progress. A stored app id marks
 * it initialised, so Init reaches the back end only until it is given a non-null id.
 */
using System;
using EventExtension;

public class VungleAccess
{
	private static VungleBase vungleBase = new VungleAndroidWrapper();

	private static string appId;

	private static bool started;

	public static event Action AdStartEvent;

	public static event Action AdEndEvent;

	public static event Action<bool> IncentivisedAdEndEvent;

	public static event Action<double, double> VideoViewEvent;

	public static bool initialised => appId != null;

	public static bool IsSupported()
	{
		return vungleBase != null;
	}

	public static void OnAdStartEvent()
	{
		AdStartEvent.Fire();
	}

	public static void OnAdEndEvent()
	{
		AdEndEvent.Fire();
	}

	public static void OnIncentivisedAdEndEvent(bool completed)
	{
		IncentivisedAdEndEvent.Fire(completed);
	}

	public static void OnVideoViewEvent(double watched, double length)
	{
		VideoViewEvent.Fire(watched, length);
	}

	public static void Init(string appId)
	{
		// A null appId leaves initialised false, so a later Init call can still run.
		if (!initialised)
		{
			VungleAccess.appId = appId;
			vungleBase.Init(appId);
		}
	}

	public static bool IsVideoAvailable()
	{
		if (vungleBase != null)
		{
			return vungleBase.IsVideoAvailable();
		}
		return false;
	}

	public static void PlayAd()
	{
		vungleBase.PlayAd();
	}

	public static void PlayIncentivizedAd()
	{
		vungleBase.PlayIncentivizedAd();
	}
}
