using System.Xml.Linq;

/// <summary>
/// A cost of some amount of one of the player's resources, read from the "amount" attribute;
/// subclasses say which resource and how it is paid.
/// </summary>
public abstract class AmountCostDescription : CostDescription
{
	public int amount;
	
	public AmountCostDescription()
	{
	}
	
	public AmountCostDescription(int amount)
	{
		this.amount = amount;
	}
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		amount = ParseIntXmlAttribute(element, "amount");
	}
	
	/// <summary>
	/// How much of the resource the player has.
	/// </summary>
	public abstract int GetAmountOwned(LocalPlayer player);
	
	public override bool CanAfford(LocalPlayer player)
	{
		return GetAmountOwned(player) >= amount;
	}
}
