/*
 * Chartboost back end whose public more-apps callbacks forward straight to the matching
 * ChartboostAccess raisers; its Init and ShowMoreApps overrides are empty.
 */
using UnityEngine;

public class ChartboostAndroidBase : ChartboostBase
{
	private static bool cached;

	public void OnDidFinishMoreAppsEvent(string message)
	{
		ChartboostAccess.OnDidFinishMoreAppsEvent(message);
	}

	public void OnDidFailToLoadMoreAppsEvent()
	{
		ChartboostAccess.OnDidFailToLoadMoreAppsEvent();
	}

	public override void Init(string appId, string appSignature)
	{
	}

	public override void ShowMoreApps()
	{
	}
}
