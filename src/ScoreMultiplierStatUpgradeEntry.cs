/*
 * Labels the latest score upgrade of a penguin item as a localized plus-percentage text and
 * matches only score stat upgrade descriptions.
 */
using Utils;

public class ScoreMultiplierStatUpgradeEntry : StatUpgradeEntry
{
    protected override string GetText(PenguinItem penguinItem)
    {
        ScoreStatUpgradeDescription scoreUpgrade = penguinItem.GetLatestStatUpgradeDescription<ScoreStatUpgradeDescription>();

        if (scoreUpgrade != null)
        {
            // Formatted with one decimal place, so 10 shows as 10.0; a penguin item without a
            // score upgrade gets an empty label.
            LocalizationUtils.SetTempReplacementText("amount", scoreUpgrade.percentage.ToString("F1"));
            return LocalizationUtils.Get("PlusPercentageAmount");
        }

        return string.Empty;
    }

    public override bool IsMatchingStatUpgradeDescription(StatUpgradeDescription statUpgradeDescription)
    {
        return statUpgradeDescription is ScoreStatUpgradeDescription;
    }
}
