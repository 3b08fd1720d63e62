/*
 * Reads a gift's settings from its XML, each attribute falling back to a default when absent, and
 * builds its loot through Lootable.ParseXml.
 */
using System.Xml.Linq;
using Utils;

public class GiftDescription : Description
{
    public bool isSendable;
    public int requestItemId;
    public string icon;
    public string messageToken;

    public Lootable lootable;

    // Custom Actions
    public string actionType;

    // Open Graph
    public string graphObjectId;

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);

        isSendable = ParseBoolXmlAttribute(element, "sendable", false);
        // Defaults: sendable is false, requestItemId is -1, icon, actionType and graphObjectId are
        // null, and messageToken is empty. Callers must therefore handle both null and empty
        // strings.
        requestItemId = ParseIntXmlAttribute(element, "requestItemId", -1);
        icon = ParseStringXmlAttribute(element, "icon", null);
        messageToken = ParseStringXmlAttribute(element, "messageToken", string.Empty);
        actionType = ParseStringXmlAttribute(element, "actionType", null);
        graphObjectId = ParseStringXmlAttribute(element, "graphObjectId", null);
        lootable = Lootable.ParseXml(element, "loot");
    }
}
