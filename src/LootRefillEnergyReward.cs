/*
 * Represents a reward that restores full energy to every penguin the player owns. It carries no
 * amount, raises no earn event and saves only an empty serializer header.
 */
using System.Collections.Generic;

public class LootRefillEnergyReward : LootReward
{
	//
	// commands
	//
	public LootRefillEnergyReward(int amount)
	{
	}
	
	public LootRefillEnergyReward()
	{
	}
	
	public override void AddToPlayer(LocalPlayer player)
	{
		// When the player owns no penguins, the loop does nothing.
		List<PenguinItem> penguins = player.FindAllItemsWithType<PenguinItem>();
		
		foreach (PenguinItem penguin in penguins)
		{
			penguin.RestoreFullEnergy();
		}
	}
	
	public override UnityEngine.Transform GetRewardletTarget()
	{
		return null;
	}
	
	public override UnityEngine.AudioClip GetRewardletAudioClip()
	{
		return null;
	}
	
	public override string GetName()
	{
		return Utils.LocalizationUtils.Get("Refill Hearts");
	}
	
	public override UnityEngine.GameObject CreateIcon(UnityEngine.Transform container)
	{
		return Utils.GameObjectUtils.InstantiateGameObject("Icon/EnergyRefillIcon", container);
	}
	
	public override void NotifyEarnEvent(EarnEventSource eventSource)
	{
	}
	
	public override void WriteSaveData(UtilBinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);
	}
	
	public override void ReadSaveData(UtilBinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);
	}
}
