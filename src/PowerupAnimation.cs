using System.Collections;
using Powerups;
using UnityEngine;
using Utils;

/// <summary>
/// The banner shown when a power-up is picked up (the "Powerup/PowerupAnimation" prefab): the
/// power-up's icon and name, played once by the object's animation, after which it removes
/// itself.
/// </summary>
public class PowerupAnimation : MonoBehaviour
{
	public Transform iconContainer;
	public UILabel nameLabel;

	public void SetPowerup(PowerupDescription powerupDescription)
	{
		GameObjectUtils.DestroyAllChildren(iconContainer);
		powerupDescription.CreateIcon(iconContainer);
		nameLabel.text = LocalizationUtils.Get(powerupDescription.name);
	}

	IEnumerator Start()
	{
		animation.Play();
		yield return StartCoroutine(AnimationUtils.WaitForAnimationToStop(animation));
		Destroy(gameObject);
	}
}
