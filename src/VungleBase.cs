/// <summary>
/// Abstract Vungle back end whose virtual defaults do nothing and report no video available.
/// </summary>
public abstract class VungleBase
{
	public virtual void Init(string appId)
	{
	}

	public virtual bool IsVideoAvailable()
	{
		return false;
	}

	public virtual void PlayAd()
	{
	}

	public virtual void PlayIncentivizedAd()
	{
	}
}
