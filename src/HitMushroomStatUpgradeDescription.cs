/// <summary>
/// On/off upgrade named hitMushroom in the XML: it carries no amount,
/// its presence alone turns it on.
/// </summary>
public class HitMushroomStatUpgradeDescription : StatUpgradeDescription
{
	public override string name
	{
		get { return "HitMushroom"; }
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
