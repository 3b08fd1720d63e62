/// <summary>
/// On/off upgrade named hitObstacle in the XML: it carries no amount,
/// its presence alone turns it on.
/// </summary>
public class HitObstacleStatUpgradeDescription : StatUpgradeDescription
{
	public override string name
	{
		get { return "HitObstacle"; }
	}

	public override string GetUpgradeText()
	{
		return null;
	}

	public override float ModifyValue(float value)
	{
		// Always 1 whatever the input, used as an on flag.
		return 1.0f;
	}

	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
	}
}
