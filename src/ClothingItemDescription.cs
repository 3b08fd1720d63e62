/*
 * Reads a clothing item's icon name, part names, owning penguin id, default flag and coin price
 * from its XML element, after the base item fields.
 */
using System.Xml.Linq;

public class ClothingItemDescription : ItemDescription
{
	public string iconName;
	public string[] partNames;
	
	public int penguinId;
	
	public bool isDefault;
	
	public DescriptionLoader penguinDescriptionLoader;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		partNames = ParseStringsFromChildXmlElement(element, "partName");
		
		iconName = ParseStringXmlAttribute(element, "iconName");
		
		penguinId = ParseIntXmlAttribute(element, "penguinId");

		isDefault = ParseBoolXmlAttribute(element, "default");
		
		// The price comes from a coins child element rather than from an attribute.
		SetCoinCost(ParseIntFromChildXmlElement(element, "coins"));
	}
}
