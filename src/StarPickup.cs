/*
 * Star pickup: when collected, it flies its icon to the on-screen star counter and passes its star
 * description to the player controller.
 */
using UnityEngine;

public class StarPickup : Pickup
{
	public StarPickupDescription starPickupDescription
	{
		get { return pickupDescription as StarPickupDescription; }
	}

	public override Transform GetFlyIconTarget()
	{
		return StarIcon.instance.cachedTransform;
	}

	protected override void OnPickedUp(MonsterController playerController)
	{
		playerController.OnStarPickUp(starPickupDescription);
	}
}
