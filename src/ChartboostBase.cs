/*
 * Default Chartboost back end: its virtual methods have empty bodies, and HasCachedMoreApps
 * returns false.
 */
using UnityEngine;

public class ChartboostBase
{
	public virtual void Init(string appId, string appSignature)
	{
	}

	public virtual void CacheMoreApps()
	{
	}

	public virtual bool HasCachedMoreApps()
	{
		return false;
	}

	public virtual void ShowMoreApps()
	{
	}
}
