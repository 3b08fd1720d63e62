/// <summary>
/// Percentage upgrade of the fish magnet power-up's duration.
/// </summary>
public class MagnetStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public override string name
	{
		get { return "Magnet"; }
	}
}
