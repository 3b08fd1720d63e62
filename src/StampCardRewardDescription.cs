/*
 * One reward of a stamp card, read from XML as a day number plus loot.
 */
using System.Xml.Linq;

public class StampCardRewardDescription : ItemDescription
{
	public int day;

	public Lootable lootable;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		day = ParseIntXmlAttribute(element, "day");
		lootable = Lootable.ParseXml(element, "loot");
	}

	/// <summary>
	/// Ignores count, grants the created loots when there are any, and always reports success.
	/// </summary>
	public override bool TryConsume(LocalPlayer player, int count, EarnEventSource eventSource)
	{
		Loots loots = lootable.CreateLoots(eventSource);
		if (loots != null)
		{
			loots.AddToPlayer(player);
		}
		return true;
	}
}
