/// <summary>
/// A resource pack whose amount is the helper count in its loot, shown under the localized
/// "HelperAmount" text with that amount filled in.
/// </summary>
internal class HelperCountPackDescription : ResourcePackDescription
{
    public override int GetAmount()
    {
        return lootable.lootDescription.GetHelperCount();
    }

    public override string name
    {
        get
        {
            Utils.LocalizationUtils.SetTempReplacementText("amount", GetAmount().ToString());
            return Utils.LocalizationUtils.Get("HelperAmount");
        }
    }
}
