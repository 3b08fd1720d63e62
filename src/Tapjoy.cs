/*
 * Static Tapjoy front that forwards calls to a shared TapjoyBase and turns back-end callbacks into
 * static events. It tracks full-screen ad loading with three flags, so only one fetch runs at a
 * time. A show request made before loading finishes is replayed when the load succeeds. Tap point
 * requests are likewise limited to one in flight.
 */
using System;
using EventExtension;

public class Tapjoy
{
	public static TapjoyBase tapjoyBase = new TapjoyOfficialBase();

	private static bool showFullScreenAdAfterLoading;

	private static bool isFullScreenAdLoaded;

	private static bool gettingFullScreenAd;

	private static bool gettingTapPoints;

	public static bool initialized { get; private set; }

	public static event Action GetFullScreenAdSucceeded;

	public static event Action GetFullScreenAdFailed;

	public static event Action<int> GetTapPointsSucceeded;

	public static event Action GetTapPointsFailed;

	public static event Action<int> SpendTapPointsSucceeded;

	public static event Action SpendTapPointsFailed;

	public static event Action<int> TapPointsEarned;

	public static event Action GetDisplayAdSucceeded;

	public static event Action GetDisplayAdFailed;

	public static void OnGetFullScreenAdSucceeded()
	{
		gettingFullScreenAd = false;
		isFullScreenAdLoaded = true;
		GetFullScreenAdSucceeded.Fire();
		if (showFullScreenAdAfterLoading)
		{
			showFullScreenAdAfterLoading = false;
			ShowFullScreenAd();
		}
	}

	public static void OnGetFullScreenAdFailed()
	{
		isFullScreenAdLoaded = false;
		gettingFullScreenAd = false;
		GetFullScreenAdFailed.Fire();
	}

	public static void OnGetTapPointsSucceeded(int points)
	{
		gettingTapPoints = false;
		GetTapPointsSucceeded.Fire(points);
	}

	public static void OnGetTapPointsFailed()
	{
		gettingTapPoints = false;
		GetTapPointsFailed.Fire();
	}

	public static void OnSpendTapPointsSucceeded(int balance)
	{
		SpendTapPointsSucceeded.Fire(balance);
	}

	public static void OnSpendTapPointsFailed()
	{
		SpendTapPointsFailed.Fire();
	}

	public static void OnTapPointsEarned(int pointsEarned)
	{
		TapPointsEarned.Fire(pointsEarned);
	}

	public static void OnGetDisplayAdSucceeded()
	{
		GetDisplayAdSucceeded.Fire();
	}

	public static void OnGetDisplayAdFailed()
	{
		GetDisplayAdFailed.Fire();
	}

	public static bool IsSupported()
	{
		return tapjoyBase != null;
	}

	public static void Init(string applicationId, string secretKey, bool enableLogging)
	{
		tapjoyBase.Init(applicationId, secretKey, enableLogging);
		// initialized is set only after the back end's Init returns, so an exception there leaves
		// it false.
		initialized = true;
	}

	public static void GetDisplayAd()
	{
		tapjoyBase.GetDisplayAd();
	}

	public static void ShowDisplayAd()
	{
		tapjoyBase.ShowDisplayAd();
	}

	public static void HideDisplayAd()
	{
		tapjoyBase.HideDisplayAd();
	}

	public static void GetFullScreenAd()
	{
		if (!gettingFullScreenAd)
		{
			// Starting a fresh fetch marks any current ad as unloaded and drops a pending show
			// request; a call made while a fetch runs is ignored.
			isFullScreenAdLoaded = false;
			gettingFullScreenAd = true;
			showFullScreenAdAfterLoading = false;
			tapjoyBase.GetFullScreenAd();
		}
	}

	public static void ShowFullScreenAd()
	{
		// With an ad loaded, it shows that ad directly; otherwise it records the show request and
		// starts a fetch unless one is already running.
		if (isFullScreenAdLoaded)
		{
			tapjoyBase.ShowFullScreenAd();
			return;
		}
		showFullScreenAdAfterLoading = true;
		if (!gettingFullScreenAd)
		{
			gettingFullScreenAd = true;
			tapjoyBase.GetFullScreenAd();
		}
	}

	public static bool IsFullScreenAdReady()
	{
		return isFullScreenAdLoaded;
	}

	public static void ShowOffers()
	{
		tapjoyBase.ShowOffers();
	}

	public static void GetTapPoints()
	{
		// Repeat requests are ignored until OnGetTapPointsSucceeded or OnGetTapPointsFailed clears
		// the flag.
		if (!gettingTapPoints)
		{
			gettingTapPoints = true;
			tapjoyBase.GetTapPoints();
		}
	}

	public static void SpendTapPoints(int points)
	{
		tapjoyBase.SpendTapPoints(points);
	}
}
