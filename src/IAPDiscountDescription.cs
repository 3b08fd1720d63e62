using System.Xml.Linq;

// Description for an item discount that allows the user to buy an IAP at a reduced cost.
public class IAPDiscountDescription : ItemDiscountDescription
{
    /// <summary>
    /// The linked IAP is looked up lazily on first access and cached; a failed lookup is retried on
    /// the next access.
    /// </summary>
    public int linkedIAPId;

    public string[] descriptions;

    private IAPDescription _linkedIAPDescription;

    public IAPDescription linkedIAPDescription
    {
        get
        {
            if (_linkedIAPDescription == null)
            {
                _linkedIAPDescription = DescriptionDatabase.FindDescription<IAPDescription>(linkedIAPId);
            }
            return _linkedIAPDescription;
        }
    }

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);
        linkedIAPId = ParseIntXmlAttribute(element, "linkedIAPId");
        // Holds every "description" child element, read as strings.
        descriptions = ParseStringsFromChildXmlElement(element, "description");
    }
}
