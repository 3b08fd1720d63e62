/// <summary>
/// Percentage upgrade named flightFill in the XML.
/// </summary>
public class FlightFillStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public override string name
	{
		get { return "FlightFill"; }
	}
}
