/*
 * Token pickup definition whose prefab comes from the level's weekly challenge collectible task,
 * not the prefab attribute.
 */
using UnityEngine;

public class TokenPickupDescription : GamePickupDescription
{
	public override Pickup AddPickupComponent(GameObject gameObject)
	{
		return gameObject.AddComponent<TokenPickup>();
	}

	public override string GetPrefabName(LevelContext levelContext)
	{
		CollectibleTask tokenTask = levelContext.mainGame.GetWeeklyChallengeCollectibleTask();
		return tokenTask.collectibleTaskDescription.tokenPrefab;
	}
}
