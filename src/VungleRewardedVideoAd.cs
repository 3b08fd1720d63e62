/// <summary>
/// Rewarded video that subscribes to Vungle's rewarded end event before playing an incentivised ad.
/// When the event fires, it unsubscribes and reports through OnCompleted whether the view counted
/// as completed.
/// </summary>
public class VungleRewardedVideoAd : VideoAd
{
	public override void Show()
	{
		VungleAccess.IncentivisedAdEndEvent += OnIncentivisedAdEndEvent;
		VungleAccess.PlayIncentivizedAd();
	}

	public override int GetRewardCurrency()
	{
		return 0;
	}

	public override bool IsAvailable()
	{
		return VungleAccess.IsVideoAvailable();
	}

	public override bool IsSupported()
	{
		return VungleAccess.IsSupported();
	}

	private void OnIncentivisedAdEndEvent(bool completed)
	{
		VungleAccess.IncentivisedAdEndEvent -= OnIncentivisedAdEndEvent;
		OnCompleted(completed);
	}
}
