/// <summary>
/// A resource pack whose amount is the cash in its loot, shown under the localized "DiamondAmount"
/// text with that amount filled in.
/// </summary>
public class CashPackDescription : ResourcePackDescription
{
    public override int GetAmount()
    {
        return lootable.lootDescription.GetCash();
    }

    public override string name
    {
        get
        {
            Utils.LocalizationUtils.SetTempReplacementText("amount", GetAmount().ToString());
            return Utils.LocalizationUtils.Get("DiamondAmount");
        }
    }
}
