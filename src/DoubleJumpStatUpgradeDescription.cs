/// <summary>
/// Lets the penguin jump a second time in the air. Carries no amount; its presence alone turns it on.
/// </summary>
public class DoubleJumpStatUpgradeDescription : StatUpgradeDescription
{
	public override string name
	{
		get { return "DoubleJump"; }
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
