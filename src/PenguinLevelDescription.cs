using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// One level of a penguin or support character: its number, what reaching it costs (the "cost"
/// child, null when absent, as for the first level) and the stat upgrades it gives (the other
/// children, named as in StatUpgradeXmlToTypeMappings).
/// </summary>
public class PenguinLevelDescription : Description
{
	public int level;
	
	public CostGroupDescription cost;
	
	public StatUpgradeDescription[] statUpgrades;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		level = ParseIntXmlAttribute(element, "level");
		
		cost = ParseCostGroupFromChildXmlElement(element, "cost");
		
		List<StatUpgradeDescription> statUpgradeList = new List<StatUpgradeDescription>();
		foreach (XElement childElement in element.Elements()) {
			// Children with no stat upgrade mapping (such as cost) are skipped.
			StatUpgradeDescription statUpgrade = StatUpgradeXmlToTypeMappings.CreateStatUpgradeDescriptionFromXmlName(childElement.Name.ToString());
			if (statUpgrade != null) {
				statUpgrade.InitializeFromXml(childElement);
				statUpgradeList.Add(statUpgrade);
			}
		}
		statUpgrades = statUpgradeList.ToArray();
	}
}
