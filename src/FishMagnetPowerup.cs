using Powerups;
using UnityEngine;
using Utils;

/// <summary>
/// For a while pickups are drawn to the player: each pickup on the track, and each one placed
/// while it runs, gets a fish magnet effect (an instance of the FISH_MAGNET_EFFECT_PREFAB prefab:
/// a FishMagnetEffect with a trigger SphereCollider) as a child. The magnet upgrade makes it last
/// longer.
/// </summary>
public class FishMagnetPowerup : ActivePowerup
{
	public const string FISH_MAGNET_EFFECT_PREFAB = "Powerup/FishMagnetEffect";

	private FishMagnetPickupModifier pickupModifier;

	public FishMagnetPowerupDescription fishMagnetPowerupDescription
	{
		get { return powerupDescription as FishMagnetPowerupDescription; }
	}

	protected override float GetDuration()
	{
		return MainGame.instance.GetUpgradedValue<MagnetStatUpgradeDescription>(fishMagnetPowerupDescription.duration);
	}

	public override void Restart()
	{
		base.Restart();

		if (pickupModifier == null)
		{
			pickupModifier = new FishMagnetPickupModifier(this);
			MainGame.instance.fishPickupGenerator.AddPickupModifier(pickupModifier);
		}

		foreach (Pickup pickup in Pickup.allActivePickups.ToArray())
		{
			SetFishMagnetEffect(pickup.gameObject, true);
		}
	}

	public override void Finish()
	{
		base.Finish();

		MainGame.instance.fishPickupGenerator.RemovePickupModifier(pickupModifier);
		pickupModifier = null;

		foreach (Pickup pickup in Pickup.allActivePickups.ToArray())
		{
			SetFishMagnetEffect(pickup.gameObject, false);
		}
	}

	/// <summary>
	/// Gives the pickup a working magnet effect, or takes it away. An effect that is switched off
	/// throws itself away, so a new one is made each time.
	/// </summary>
	public void SetFishMagnetEffect(GameObject pickup, bool active)
	{
		FishMagnetEffect fishMagnetEffect = pickup.GetComponentInChildren<FishMagnetEffect>();
		bool hasWorkingEffect = fishMagnetEffect != null && fishMagnetEffect.enabled;

		if (active && !hasWorkingEffect)
		{
			GameObjectUtils.InstantiateGameObject(FISH_MAGNET_EFFECT_PREFAB, pickup.transform);
		}
		else if (!active && hasWorkingEffect)
		{
			fishMagnetEffect.enabled = false;
		}
	}
}
