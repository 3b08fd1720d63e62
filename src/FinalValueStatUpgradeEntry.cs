/*
 * Builds a stat's display text by starting from the subclass default, passing it through the
 * penguin's latest upgrade of that stat when there is one, and handing the result to the subclass
 * formatter.
 */
using UnityEngine;

public abstract class FinalValueStatUpgradeEntry : StatUpgradeEntry
{
	protected abstract string GetTextWithValue(float value);
	
	protected abstract float GetDefaultDuration();
	
	protected abstract StatUpgradeDescription GetLatestStatUpgradeDescription(PenguinItem penguinItem);
	
	protected override string GetText (PenguinItem penguinItem)
	{
		float value = GetDefaultDuration();		
		StatUpgradeDescription statUpgradeDescription = GetLatestStatUpgradeDescription(penguinItem);
		
		// A penguin with no upgrade of this stat yet shows the plain default.
		if(statUpgradeDescription != null)
		{
			value = statUpgradeDescription.ModifyValue(value);
		}
		
		return GetTextWithValue(value);
	}
}
