using UnityEngine;

/// <summary>
/// Powerup pickup outside the Pickup base class; the player receives it through a message.
/// </summary>
public class PowerupPickup : MonoBehaviour
{
	public GameObject pickupParticleEffect;
	public int powerupDescriptionId;

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") // Hit player as pickup
		{
			// Sent before the destroy call; SendMessage calls the handler straight away.
			other.gameObject.SendMessage("OnPowerupPickup", this);

			// Destroy this object, since it has been collected by the player
			DestroyObject(gameObject);

			if (pickupParticleEffect != null)
			{
				GameObject effect = MainGame.instance.InstantiateEffectGameObject(pickupParticleEffect);
				effect.transform.position = transform.position;
			}
		}
	}
}
