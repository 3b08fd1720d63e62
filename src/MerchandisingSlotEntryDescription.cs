/*
 * Describes a merchandising slot entry read from XML: a prefab name and an optional requirement
 * group. It is available when it has no requirements or they are satisfied.
 */
using System.Xml.Linq;

public class MerchandisingSlotEntryDescription : Description {
    public string prefab;
    public Requirements.RequirementGroup requirements;

    public override void InitializeFromXml(XElement element) {
        base.InitializeFromXml(element);
        prefab = ParseStringXmlAttribute(element, "prefab", null);
        requirements = ParseRequirementGroupFromChildXmlElement(element, "requirements");
    }

    public bool IsAvailable(Requirements.RequirementContext context) {
        return requirements == null || requirements.IsSatisfied(context);
    }
}
