/// <summary>
/// Percentage upgrade named iceBlockTaps in the XML.
/// </summary>
public class IceBlockTapsStatUpgradeDescription : PercentageStatUpgradeDescription
{
	public override string name
	{
		get { return "IceBlockTaps"; }
	}
}
