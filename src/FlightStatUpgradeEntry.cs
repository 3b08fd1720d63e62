/*
 * Flight stat entry: the fixed default of 10 is passed through the penguin's latest flight
 * upgrade, and only flight upgrade descriptions match this entry.
 */
using UnityEngine;

public class FlightStatUpgradeEntry : DurationStatUpgradeEntry 
{
	protected override float GetDefaultDuration()
	{
		return 10;
	}
	
	protected override StatUpgradeDescription GetLatestStatUpgradeDescription(PenguinItem penguinItem)
	{
		return penguinItem.GetLatestStatUpgradeDescription<FlightStatUpgradeDescription>();
	}
	
	public override bool IsMatchingStatUpgradeDescription(StatUpgradeDescription statUpgradeDescription)
	{
		return statUpgradeDescription is FlightStatUpgradeDescription;
	}
}
