using System.Xml.Linq;

/// <summary>
/// One track section of the tutorial run; the tutorial plays these in the order they were loaded.
/// </summary>
public class TutorialDescription : Description
{
	public int trackSectionId;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		trackSectionId = ParseIntXmlAttribute(element, "trackSectionId");
	}
}
