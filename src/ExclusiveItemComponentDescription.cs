using System.Xml.Linq;
using Item;

/// <summary>
/// Marks an offer as holding an item that is only had through it. The name attribute is the text
/// key shown for it, iconPrefab its icon and itemId the item; it counts as claimed once the player
/// owns that item.
/// </summary>
public class ExclusiveItemComponentDescription : ItemComponentDescription
{
	public string iconPrefab;
	
	public int itemId;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		iconPrefab = ParseStringXmlAttribute(element, "iconPrefab");
		itemId = ParseIntXmlAttribute(element, "itemId");
	}
	
	public bool IsClaimed(LocalPlayer player)
	{
		return player.FindItem(itemId) != null;
	}
	
	/// <summary>
	/// Nothing is attached to the item.
	/// </summary>
	public override ItemComponent CreateComponent()
	{
		return null;
	}
}
