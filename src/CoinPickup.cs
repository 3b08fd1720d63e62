/*
 * Coin pickup: when collected, it flies its icon toward the on-screen coin counter and passes its
 * coin description to the player controller.
 */
using UnityEngine;

public class CoinPickup : Pickup
{
	public CoinPickupDescription coinPickupDescription
	{
		get { return pickupDescription as CoinPickupDescription; }
	}

	public override Transform GetFlyIconTarget()
	{
		return CoinIcon.instance.cachedTransform;
	}

	protected override void OnPickedUp(MonsterController playerController)
	{
		playerController.OnCoinPickUp(coinPickupDescription);
	}
}
