/// <summary>
/// Percentage upgrade of the giant power-up's duration.
/// </summary>
public class InvincibilityStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public override string name
	{
		get { return "Invincibility"; }
	}
}
