/*
 * Magnet stat entry: the default duration comes from the fish magnet powerup description found by
 * the fixed key 60003, then is modified by the latest magnet upgrade; only magnet upgrade
 * descriptions match this entry.
 */
using UnityEngine;

public class MagnetStatUpgradeEntry : DurationStatUpgradeEntry
{
	protected override float GetDefaultDuration()
	{
		Powerups.FishMagnetPowerupDescription powerup = DescriptionDatabase.FindDescription<Powerups.FishMagnetPowerupDescription>(60003);
		return powerup.duration;
	}
	
	protected override StatUpgradeDescription GetLatestStatUpgradeDescription(PenguinItem penguinItem)
	{
		return penguinItem.GetLatestStatUpgradeDescription<MagnetStatUpgradeDescription>();
	}
	
	public override bool IsMatchingStatUpgradeDescription(StatUpgradeDescription statUpgradeDescription)
	{
		return statUpgradeDescription is MagnetStatUpgradeDescription;
	}
}
