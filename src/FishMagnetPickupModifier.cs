/*
 * Pickup modifier that hands each pickup to the fish magnet powerup with the flag true and returns
 * the same object.
 */
using UnityEngine;

public class FishMagnetPickupModifier : PickupModifier
{
	public FishMagnetPowerup fishMagnetPowerup;

	public FishMagnetPickupModifier(FishMagnetPowerup fishMagnetPowerup)
	{
		this.fishMagnetPowerup = fishMagnetPowerup;
	}

	public override GameObject ModifyPickup(GameObject pickup)
	{
		fishMagnetPowerup.SetFishMagnetEffect(pickup, true);
		return pickup;
	}
}
