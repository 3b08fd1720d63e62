/*
 * Formats a duration value with one decimal, so 12.46 becomes "12.5", and fills it into the
 * localized short-seconds text.
 */
using UnityEngine;

public abstract class DurationStatUpgradeEntry : FinalValueStatUpgradeEntry 
{
	protected override string GetTextWithValue(float value)
	{
		Utils.LocalizationUtils.SetTempReplacementText("amount", value.ToString("F1"));
		return Utils.LocalizationUtils.Get("AmountSecondsShort");
	}
}
