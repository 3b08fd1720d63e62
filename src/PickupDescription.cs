/// <summary>
/// Base for pickup definitions; GetGamePickup resolves each to one concrete pickup.
/// </summary>
public abstract class PickupDescription : Description
{
	public abstract GamePickupDescription GetGamePickup();
}
