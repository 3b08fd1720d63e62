/// <summary>
/// Stat upgrade without display text whose modified value is always 1.0; merging changes nothing.
/// </summary>
public class RemoveSnowStatUpgradeDescription : StatUpgradeDescription
{
	public override string name
	{
		get { return "Remove Snow"; }
	}

	public override string GetUpgradeText()
	{
		return null;
	}

	public override float ModifyValue(float value)
	{
		return 1.0f;
	}

	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
	}
}
