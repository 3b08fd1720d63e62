/*
 * Base component for collectible pickups. Awake records the authored scale and rotation, which are
 * restored on every disable so pooled reuse starts clean. Enabling and disabling also add the
 * pickup to and remove it from a static list of active pickups and call subclass hooks. When a
 * living player enters the trigger, the pickup attaches an optional effect to the player, launches
 * an optional fly icon, plays its sound, returns itself to the pool, and only then calls
 * OnPickedUp.
 */
using System.Collections.Generic;
using Utils;
using UnityEngine;

public abstract class Pickup : MonoBehaviour
{
	public GamePickupDescription pickupDescription;
	public AudioClip pickupSound;
	/// <summary>
	/// Shared by every pickup type; kept in step with enable and disable.
	/// </summary>
	public static List<Pickup> allActivePickups = new List<Pickup>();

	Vector3 defaultScale;
	Quaternion defaultRotation;

	public void Awake()
	{
		defaultScale = transform.localScale;
		defaultRotation = transform.rotation;
	}

	public void OnEnable()
	{
		FishMagnetEffect fishMagnetEffect = GetComponentInChildren<FishMagnetEffect>();
		if (fishMagnetEffect != null)
		{
			// Disabling the magnet component triggers its OnDisable, which destroys any magnet
			// left over from an earlier use.
			fishMagnetEffect.enabled = false;
			fishMagnetEffect.gameObject.collider.enabled = false;
		}

		allActivePickups.Add(this);
		OnEnablePickup();
	}

	public void OnDisable()
	{
		transform.localScale = defaultScale;
		transform.rotation = defaultRotation;

		allActivePickups.Remove(this);
		OnDisablePickup();
	}

	protected virtual void OnEnablePickup() { }

	protected virtual void OnDisablePickup() { }

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			MonsterController monsterController = other.GetComponent<MonsterController>();
			if (monsterController != null && !monsterController.IsDead())
			{
				if (pickupDescription.pickupEffectPrefab != null)
				{
					GameObject pickupEffect = MainGame.instance.InstantiateEffectGameObject(pickupDescription.pickupEffectPrefab);
					// The effect is attached to the game's player controller transform, not to the
					// collider that entered.
					GameObjectUtils.AttachGameObjectToParent(pickupEffect.transform, MainGame.instance.playerController.cachedTransform, true);
				}
				
				string flyIconPrefabName = GetFlyIconPrefabName();
				if (flyIconPrefabName != null)
				{
					// The icon starts at this pickup and flies to the transform the subclass
					// supplies.
					Flycon.CreateInGame(MainGame.instance.InstantiateEffectGameObject(flyIconPrefabName), transform, GetFlyIconTarget());
				}

				if (pickupSound != null)
				{
					AudioUtils.PlayOneShot(MainGame.instance.playerController.audio, pickupSound, AudioChannelType.UI_Collect);
				}

				// Destroy runs before OnPickedUp, so the disable hooks have already run when the
				// subclass handles the pickup.
				Destroy();

				OnPickedUp(monsterController);
			}
		}
	}

	public virtual string GetFlyIconPrefabName()
	{
		return pickupDescription.flyIconPrefab;
	}

	public virtual Transform GetFlyIconTarget() { return null; }

	public virtual void Destroy()
	{
		GameObjectUtils.GameObjectPoolAwareDestroy(gameObject);
	}

	protected abstract void OnPickedUp(MonsterController playerController);
}
