using Utils;
using System.Xml.Linq;

/// <summary>
/// A free continue while the run's distance is at most the upgrade's distance.
/// </summary>
public class FreeLifeStatUpgradeDescription : StatUpgradeDescription
{
	public int distance;

	public override string name
	{
		get { return "FreeLife"; }
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		distance = Description.ParseIntXmlAttribute(element, "distance", default(int));
	}

	public override string GetUpgradeText()
	{
		LocalizationUtils.SetTempReplacementText("amount", distance.ToString());
		return LocalizationUtils.Get("DistanceAmount");
	}

	public override float ModifyValue(float value)
	{
		// Example: value 0 with distance 300 gives 300.
		return value + distance;
	}

	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
		Merge(statUpgradeDescription as FreeLifeStatUpgradeDescription);
	}

	public void Merge(FreeLifeStatUpgradeDescription freeLifeStatUpgradeDescription)
	{
		distance += freeLifeStatUpgradeDescription.distance;
	}
}
