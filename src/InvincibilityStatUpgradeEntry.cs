/*
 * Invincibility stat entry: the default duration is read from the giant powerup description found
 * by the fixed key 60001, then modified by the latest invincibility upgrade; only invincibility
 * upgrade descriptions match this entry.
 */
using UnityEngine;
using Powerups;

public class InvincibilityStatUpgradeEntry : DurationStatUpgradeEntry
{
	protected override float GetDefaultDuration()
	{
		GiantPowerupDescription powerup = DescriptionDatabase.FindDescription<GiantPowerupDescription>(60001);
		// The description must exist, because its duration is read directly.
		return powerup.duration;
	}
	
	protected override StatUpgradeDescription GetLatestStatUpgradeDescription(PenguinItem penguinItem)
	{
		return penguinItem.GetLatestStatUpgradeDescription<InvincibilityStatUpgradeDescription>();
	}
	
	public override bool IsMatchingStatUpgradeDescription(StatUpgradeDescription statUpgradeDescription)
	{
		return statUpgradeDescription is InvincibilityStatUpgradeDescription;
	}
}
