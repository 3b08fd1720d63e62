/// <summary>
/// Vungle back end that remembers whether the current play is incentivised and sets completed from
/// view progress when watched/length reaches 0.8999999761581421; for example, 27 of 30 seconds
/// gives 0.9 and counts. On ad end it raises the rewarded end event for incentivised plays,
/// otherwise the plain end event.
/// </summary>
public class VungleAndroidWrapper : VungleBase
{
	private bool incentivised;

	private bool completed;

	public bool initialized { get; private set; }

	private void OnAdStartEvent()
	{
		VungleAccess.OnAdStartEvent();
	}

	private void OnAdEndEvent()
	{
		if (incentivised)
		{
			VungleAccess.OnIncentivisedAdEndEvent(completed);
		}
		else
		{
			VungleAccess.OnAdEndEvent();
		}
	}

	private void OnVideoViewEvent(double watched, double length)
	{
		completed = watched / length >= 0.8999999761581421;
		VungleAccess.OnVideoViewEvent(watched, length);
	}

	public override void Init(string appId)
	{
		initialized = true;
	}

	public override void PlayAd()
	{
		incentivised = false;
	}

	public override void PlayIncentivizedAd()
	{
		incentivised = true;
	}
}
