/// <summary>
/// Fills the flight meter by the percentage at the start of a run: 20 starts it a fifth full.
/// </summary>
public class FlightMeterStartStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public override string name
	{
		get { return "FlightMeterStart"; }
	}

	public override float ModifyValue(float value)
	{
		// Adds to the meter, which runs from 0 to 1: value 0 with percentage 20 gives 0.2.
		return value + percentage / 100.0f;
	}
}
