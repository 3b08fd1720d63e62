/*
 * Token pickup whose fly icon comes from the current weekly challenge collectible task; it flies
 * to the token counter and notifies the player.
 */
using UnityEngine;

public class TokenPickup : Pickup
{
	public override string GetFlyIconPrefabName()
	{
		return MainGame.instance.GetWeeklyChallengeCollectibleTask().description.iconPrefab;
	}

	public override Transform GetFlyIconTarget()
	{
		return CollectibleTokenIcon.instance.cachedTransform;
	}

	protected override void OnPickedUp(MonsterController playerController)
	{
		playerController.OnTokenPickUp();
	}
}
