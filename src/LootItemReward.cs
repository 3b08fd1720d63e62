/*
 * Represents a reward of some copies of one item description. Adding it gives the player that many
 * items. When the count is above one, its name becomes an amount-plus-name text. The icon comes
 * from the item description. It saves and loads its count and description in binary.
 */
using UnityEngine;
using Utils;

public class LootItemReward : LootReward
{
	public ItemDescription itemDescription;
	public int count;
	
	public LootItemReward()
	{
	}
	
	public LootItemReward(ItemDescription itemDescription, int count)
	{
		this.itemDescription = itemDescription;
		this.count = count;
	}
	
	public override int GetCount()
	{
		return count;
	}
	
	public override void AddToPlayer(LocalPlayer player)
	{
		player.AddItems(itemDescription, count);
	}

	public override Transform GetRewardletTarget()
	{
		return null;
	}
	
	public override AudioClip GetRewardletAudioClip()
	{
		return null;
	}
	
	public override string GetName()
	{
		string itemName = Utils.LocalizationUtils.Get(itemDescription.name);
		// With a count of 1 the plain localized name is returned; with 3, the AmountItem text is
		// filled with the count 3 and the name.
		if (count > 1)
		{
			Utils.LocalizationUtils.SetTempReplacementText("count", count.ToString());
			Utils.LocalizationUtils.SetTempReplacementText("name", itemName);
			return LocalizationUtils.Get("AmountItem");
		}
		else
		{
			return itemName;
		}
	}
	
	public override GameObject CreateIcon(Transform container)
	{
		return itemDescription.CreateIcon(container);
	}
	
	public override void WriteSaveData(UtilBinaryWriter writer)
	{
		// The write order is header, count, then description, and ReadSaveData reads in that same
		// order.
		SerializerUtils.WriteDummySerializerHeader(writer);
		writer.Write(count);
		BinarySaveUtils.WriteDescription(itemDescription, writer);
	}
	
	public override void ReadSaveData(UtilBinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);
		count = reader.ReadInt32();
		// The loaded description is cast with as, so a saved description of another type leaves
		// itemDescription null.
		itemDescription = BinarySaveUtils.ReadDescription(reader) as ItemDescription;
	}
	
	public override void NotifyEarnEvent(EarnEventSource eventSource)
	{
		GameEventManager.instance.NotifyItemEarned(itemDescription, count, eventSource);
	}
}
