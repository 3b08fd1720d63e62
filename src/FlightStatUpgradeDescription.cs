/// <summary>
/// Percentage upgrade of the flight duration.
/// </summary>
public class FlightStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public override string name
	{
		get { return "Flight"; }
	}
}
