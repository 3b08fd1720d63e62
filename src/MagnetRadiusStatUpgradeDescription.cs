/// <summary>
/// Percentage upgrade of the fish magnet's radius.
/// </summary>
public class MagnetRadiusStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public override string name
	{
		get { return "MagnetRadius"; }
	}
}
