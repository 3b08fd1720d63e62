using System.Xml.Linq;

// An IAP for the user to purchase some coins.
public class CoinPackDescription : ResourcePackDescription
{
    // The name of the background image to display under the amount and coin image shown in the IAP shop.
    public string bgSprite;

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);
        // The sprite name is read from the bgSprite attribute.
        bgSprite = ParseStringXmlAttribute(element, "bgSprite");
    }

    public override int GetAmount()
    {
        return lootable.lootDescription.GetCoin();
    }

    public override string name
    {
        get
        {
            // Sets the amount just before the lookup that uses it.
            Utils.LocalizationUtils.SetTempReplacementText("amount", GetAmount().ToString());
            return Utils.LocalizationUtils.Get("GoldAmount");
        }
    }
}
