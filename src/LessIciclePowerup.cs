using Powerups;

/// <summary>
/// Makes falling icicle sections less likely to drop their icicles (see FallingIciclesSection).
/// </summary>
public class LessIciclePowerup : ActivePowerup
{
	public LessIciclePowerupDescription lessIciclePowerupDescription
	{
		get { return powerupDescription as LessIciclePowerupDescription; }
	}
}
