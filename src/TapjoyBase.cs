/*
 * Default Tapjoy back end whose virtual methods all have empty bodies. Tapjoy calls them through
 * its shared instance, and a subclass overrides the ones it provides.
 */
using UnityEngine;

public class TapjoyBase
{
	public virtual void Init(string applicationId, string secretKey, bool enableLogging)
	{
	}

	public virtual void GetDisplayAd()
	{
	}

	public virtual void ShowDisplayAd()
	{
	}

	public virtual void HideDisplayAd()
	{
	}

	public virtual void EnableDisplayAdAutoRefresh(bool enable)
	{
	}

	public virtual void MoveDisplayAd(int x, int y)
	{
	}

	public virtual void GetFullScreenAd()
	{
	}

	public virtual void ShowFullScreenAd()
	{
	}

	public virtual void ShowOffers()
	{
	}

	public virtual void GetTapPoints()
	{
	}

	public virtual void SpendTapPoints(int points)
	{
	}
}
