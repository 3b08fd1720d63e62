/// <summary>
/// Percentage upgrade named crateCoins in the XML.
/// </summary>
public class CrateCoinsStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public override string name
	{
		get { return "CrateCoins"; }
	}
}
