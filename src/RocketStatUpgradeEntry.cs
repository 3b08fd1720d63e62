/*
 * Supplies the rocket-specific parts of a final-value stat upgrade entry: the base distance, the
 * upgrade description type it matches, and how a distance value is turned into localized text.
 */
using UnityEngine;
using Utils;

public class RocketStatUpgradeEntry : FinalValueStatUpgradeEntry
{
    protected override string GetTextWithValue(float value)
    {
        // The distance is floored before display, so 12.9 shows as 12.
        LocalizationUtils.SetTempReplacementText("amount", Mathf.FloorToInt(value).ToString());
        return LocalizationUtils.Get("DistanceAmount");
    }

    protected override float GetDefaultDuration()
    {
        // The base distance is read from the rocket description stored under id 60009.
        Powerups.RocketPowerupDescription rocketDescription = DescriptionDatabase.FindDescription<Powerups.RocketPowerupDescription>(60009);
        return rocketDescription.defaultDistance;
    }

    protected override StatUpgradeDescription GetLatestStatUpgradeDescription(PenguinItem penguinItem)
    {
        // Only the latest rocket stat upgrade on the penguin item is used.
        return penguinItem.GetLatestStatUpgradeDescription<RocketStatUpgradeDescription>();
    }

    public override bool IsMatchingStatUpgradeDescription(StatUpgradeDescription statUpgradeDescription)
    {
        return statUpgradeDescription is RocketStatUpgradeDescription;
    }
}
