/// <summary>
/// Percentage change of the boosters' coin cost; a negative percentage makes them cheaper.
/// </summary>
public class BoosterCostStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public override string name
	{
		get { return "BoosterCost"; }
	}
}
