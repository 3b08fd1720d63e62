using Powerups;
using UnityEngine;

/// <summary>
/// The player grows big and cannot be hurt for a while (the invincibility upgrade makes it
/// longer).
/// </summary>
public class GiantPowerup : ActivePowerup
{
	private Vector3 defaultScale;

	public GiantPowerupDescription giantPowerupDescription
	{
		get { return powerupDescription as GiantPowerupDescription; }
	}

	protected override float GetDuration()
	{
		return MainGame.instance.GetUpgradedValue<InvincibilityStatUpgradeDescription>(giantPowerupDescription.duration);
	}

	public override void Restart()
	{
		base.Restart();

		defaultScale = playerController.transform.localScale;
		playerController.transform.localScale *= 2f;
		playerController.invincible = true;
	}

	public override void Finish()
	{
		base.Finish();

		playerController.transform.localScale = defaultScale;
		playerController.invincible = false;
	}
}
