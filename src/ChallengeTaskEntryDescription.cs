/*
 * Description that reads a taskId attribute from XML, with 0 as the fallback value.
 */
using System.Xml.Linq;

public class ChallengeTaskEntryDescription : Description
{
	public int taskId;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		taskId = ParseIntXmlAttribute(element, "taskId", 0);
	}
}
