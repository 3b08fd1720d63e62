using System.Xml.Linq;

/// <summary>
/// A milestone of the achievement road: the distance to reach, the coins and cash it pays, and
/// whether it is a big milestone.
/// </summary>
public class AchievementAlvaraDescription : Description
{
	public float distance;
	
	public int coin;
	
	public int cash;
	
	public bool big;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		distance = ParseFloatXmlAttribute(element, "distance");
		coin = ParseIntXmlAttribute(element, "coin");
		cash = ParseIntXmlAttribute(element, "cash");
		big = ParseBoolXmlAttribute(element, "big");
	}
}
