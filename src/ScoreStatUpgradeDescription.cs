/// <summary>
/// Percentage stat upgrade for score, with a fixed name and icon prefab.
/// </summary>
public class ScoreStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public override string name
	{
		get { return "Score"; }
	}

	public override string iconPrefab
	{
		get { return "Icon/StatUpgradeScoreMultiplier"; }
	}
}
