/*
 * Once the player touches the magnet trigger, it pulls the pickup it belongs to (its parent)
 * toward the player every frame, with the trigger radius scaled by the magnet radius upgrade.
 */
using Utils;
using UnityEngine;

public class FishMagnetEffect : MonoBehaviour
{
	MonsterController playerController;
	Transform target;
	Transform thisTransform, parentTransform;

	public void Start()
	{
		thisTransform = transform;
		parentTransform = transform.parent;

		// Upgrade magnet radius.
		SphereCollider magnetCollider = collider as SphereCollider;
		// The upgrade is applied to the radius the prefab was authored with.
		magnetCollider.radius = MainGame.instance.GetUpgradedValue<MagnetRadiusStatUpgradeDescription>(magnetCollider.radius);
	}

	public void OnDisable()
	{
		// Disabling the component destroys the whole magnet object, so a pooled pickup can be rid
		// of it by setting enabled to false.
		Destroy(gameObject);
	}

	public void LateUpdate()
	{
		if (target != null)
		{
			// The parent moves a tenth of a second's worth of the gap each frame (about a sixth at
			// 60 fps), plus half the player's velocity for this frame so it keeps up.
			parentTransform.position = Vector3.Lerp(thisTransform.position, target.position, Time.deltaTime * 10) + playerController.GetVelocity() / 2f * Time.deltaTime;
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			playerController = other.gameObject.GetComponent<MonsterController>();
			target = other.transform;
			// The trigger is switched off so later contacts cannot reassign the target.
			collider.enabled = false;
		}
	}
}
