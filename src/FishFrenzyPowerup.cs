using Powerups;

/// <summary>
/// A fish frenzy for a while: pickup groups with an activeFishFrenzy requirement give more fish
/// while it runs.
/// </summary>
public class FishFrenzyPowerup : ActivePowerup
{
	public FishFrenzyPowerupDescription fishFrenzyPowerupDescription
	{
		get { return powerupDescription as FishFrenzyPowerupDescription; }
	}

	protected override float GetDuration()
	{
		return fishFrenzyPowerupDescription.duration;
	}
}
