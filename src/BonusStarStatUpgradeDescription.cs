/// <summary>
/// Percentage upgrade named bonusStar in the XML.
/// </summary>
public class BonusStarStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public override string name
	{
		get { return "BonusStar"; }
	}
}
