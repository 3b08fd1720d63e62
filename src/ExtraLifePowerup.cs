/// <summary>
/// A life kept for the run: when the player dies, MainGame finishes it and revives the player.
/// </summary>
public class ExtraLifePowerup : ActivePowerup
{
}
