/*
 * Represents a friend-energy loot reward. Adding it raises the player's friendEnergy by the
 * amount. It shows the friend energy icon with the energy amount text and reports an energy-earned
 * event.
 */
using UnityEngine;

public class LootFriendEnergyReward : LootValueReward
{
	/// <summary>
	/// One rewardlet per energy point.
	/// </summary>
	public const int ENERGONS_PER_REWARDLET = 1;
	
	public LootFriendEnergyReward()
	{
		valuePerRewardlet = ENERGONS_PER_REWARDLET;
	}
	
	public LootFriendEnergyReward(int amount)
		: this()
	{
		this.amount = amount;
	}
	
	public override void AddToPlayer(LocalPlayer player)
	{
		player.friendEnergy += amount;
	}

	public override Transform GetRewardletTarget()
	{
		return null;
	}
	
	public override AudioClip GetRewardletAudioClip ()
	{
		return null;
	}
	
	public override string GetFlyconTargetLabel()
	{
		return "energy";
	}
	
	public override LootReward CreateLootReward(int amount)
	{
		return new LootFriendEnergyReward(amount);
	}
	
	public override string GetName()
	{
		Utils.LocalizationUtils.SetTempReplacementText("amount", amount.ToString());
		return Utils.LocalizationUtils.Get("EnergyAmount");
	}
	
	public override GameObject CreateIcon(Transform container)
	{
		return Utils.GameObjectUtils.InstantiateGameObject("Icon/FriendEnergyIcon", container);
	}
	
	public override GameObject CreateRewardletIcon(Transform container)
	{
		// Rewardlets use the Resource/coin prefab, not the friend energy icon that CreateIcon
		// returns.
		return Utils.GameObjectUtils.InstantiateGameObject("Resource/coin", container);
	}
	
	public override void NotifyEarnEvent(EarnEventSource eventSource)
	{
		GameEventManager.instance.NotifyEnergyEarned(amount, eventSource);
	}
}
