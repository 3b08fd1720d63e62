/*
 * Standalone trigger that, when the player touches it, adds an item to the game's collected items,
 * removes itself, and plays an optional particle effect and sound.
 */
using Utils;
using UnityEngine;

public class ItemPickup : MonoBehaviour
{
	public AudioClip pickupSound;
	public GameObject pickupParticleEffect;
	public int itemDescriptionId;

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") // Hit player as pickup
		{
			// An id of 0 or less means no item is granted; only the effect and sound run.
			if (itemDescriptionId > 0)
			{
				ItemDescription itemDescription = DescriptionDatabase.FindDescription<ItemDescription>(itemDescriptionId);
				// An id with no matching description is skipped silently.
				if (itemDescription != null)
				{
					MainGame.instance.itemsCollected.Add(itemDescription.CreateItem());
				}
			}

			// Destroy this object, since it has been collected by the player
			DestroyObject(gameObject);

			// DestroyObject only takes effect at the end of the frame, so this transform can still
			// be read here.
			if (pickupParticleEffect != null)
			{
				GameObject effect = MainGame.instance.InstantiateEffectGameObject(pickupParticleEffect);
				effect.transform.position = transform.position;
			}

			if (pickupSound != null)
			{
				AudioUtils.PlayOneShot(MainGame.instance.playerController.audio, pickupSound, AudioChannelType.UI_Collect);
			}
		}
	}
}
