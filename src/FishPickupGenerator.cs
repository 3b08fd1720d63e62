using System.Collections.Generic;
using UnityEngine;
using Utils;

/// <summary>
/// Places the pickups of the track (fish, coins, tokens, letters) at the pickup points of the
/// track sections. Pickups come from pools, one per prefab, and pass through the pickup modifiers
/// of the power-ups that are running (the fish magnet).
/// </summary>
public class FishPickupGenerator
{
	const int MAX_POOL_OBJECTS = 50;

	GameObjectPoolGroup pickupPoolGroup = new GameObjectPoolGroup(MAX_POOL_OBJECTS, null);
	List<PickupModifier> pickupModifiers = new List<PickupModifier>();

	/// <summary>
	/// Resolves the pickup description for the track so far (a group picks one of its entries
	/// whose requirements hold), and places that pickup at the point, as its child. Null when the
	/// group picks nothing or the pickup has no prefab.
	/// </summary>
	public GameObject CreatePickup(PickupDescription pickupDescription, Transform pickupPoint, LevelContext levelContext)
	{
		PickupGroupDescription pickupGroupDescription = pickupDescription as PickupGroupDescription;
		if (pickupGroupDescription != null) {
			pickupGroupDescription.RefreshWeight(levelContext);
		}

		GamePickupDescription gamePickupDescription = pickupDescription.GetGamePickup();
		if (gamePickupDescription == null) {
			return null;
		}

		string prefabName = gamePickupDescription.GetPrefabName(levelContext);
		if (prefabName == null) {
			return null;
		}

		GameObject pickup = pickupPoolGroup.BorrowGameObject(prefabName);

		Pickup pickupComponent = pickup.GetComponent<Pickup>();
		if (pickupComponent == null) {
			pickupComponent = gamePickupDescription.AddPickupComponent(pickup);
		}
		pickupComponent.pickupDescription = gamePickupDescription;

		GameObjectUtils.AttachGameObjectToParent(pickup.transform, pickupPoint, false);
		pickup.transform.position = pickupPoint.position;

		foreach (PickupModifier pickupModifier in pickupModifiers) {
			pickup = pickupModifier.ModifyPickup(pickup);
		}

		return pickup;
	}

	public void AddPickupModifier(PickupModifier pickupModifier)
	{
		pickupModifiers.Add(pickupModifier);
	}

	public void RemovePickupModifier(PickupModifier pickupModifier)
	{
		pickupModifiers.Remove(pickupModifier);
	}

	/// <summary>
	/// For a new run: no modifiers.
	/// </summary>
	public void Reset()
	{
		pickupModifiers.Clear();
	}

	/// <summary>
	/// Destroys the pools and the pickups waiting in them.
	/// </summary>
	public void Destroy()
	{
		pickupPoolGroup.Destroy();
	}
}
