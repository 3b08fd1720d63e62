/*
 * Reads the group's own id, name and tags, then builds a Description for each child element by
 * name, initializes it and registers it in DescriptionDatabase, skipping children that map to no
 * Description.
 */
using System.Xml.Linq;
using Utils;

/*  A Description that contains child Descriptions.  */
public class DescriptionGroup : Description {
	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);

		foreach (XElement childElement in element.Elements()) {
			if (childElement != null) {
				Description description = XmlToTypeMappings.CreateInstanceFromXmlName(childElement.Name.ToString()) as Description;
				if (description != null) {
					description.InitializeFromXml(childElement);
					DescriptionDatabase.RegisterDescription(description);
				}
			}
		}
	}
}
