/// <summary>
/// Percentage upgrade of the coins each coin pickup gives.
/// </summary>
public class GoldStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public override string name
	{
		get { return "Gold"; }
	}
}
