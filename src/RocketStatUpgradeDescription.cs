/*
 * Stat upgrade that adds a whole distance read from XML to a value, shown as a plus distance text;
 * merged upgrades add their distances.
 */
using Utils;
using System.Xml.Linq;

public class RocketStatUpgradeDescription : StatUpgradeDescription
{
	public int distance;

	public override string name
	{
		get { return "Rocket"; }
	}

	public override string iconPrefab
	{
		get { return "Icon/StatUpgradeRocket"; }
	}

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		// A missing attribute gives 0, which leaves values unchanged.
		distance = Description.ParseIntXmlAttribute(element, "distance", default(int));
	}

	public override string GetUpgradeText()
	{
		LocalizationUtils.SetTempReplacementText("amount", distance.ToString());
		return "+" + LocalizationUtils.Get("DistanceAmount");
	}

	public override float ModifyValue(float value)
	{
		// Example: a value of 100 with distance 50 gives 150.
		return value + distance;
	}

	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
		Merge(statUpgradeDescription as RocketStatUpgradeDescription);
	}

	/// <summary>
	/// Distances add: 50 and 30 merge to 80. The argument must be a RocketStatUpgradeDescription.
	/// </summary>
	public void Merge(RocketStatUpgradeDescription rocketStatUpgradeDescription)
	{
		distance += rocketStatUpgradeDescription.distance;
	}
}
