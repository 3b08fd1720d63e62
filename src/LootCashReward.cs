/*
 * Represents a cash loot reward. Adding it raises the player's cash by the amount. It shows the
 * cash icon with the diamond amount text, reports a cash-earned event and gives flycon animations
 * the cash label.
 */
using UnityEngine;

public class LootCashReward : LootValueReward
{
	/// <summary>
	/// valuePerRewardlet is 1 for cash, against 50 for coins.
	/// </summary>
	public const int CASH_PER_REWARDLET = 1;
	
	public LootCashReward()
	{
		valuePerRewardlet = CASH_PER_REWARDLET;
	}
	
	public LootCashReward(int amount)
		: this()
	{
		this.amount = amount;
	}
	
	public override void AddToPlayer(LocalPlayer player)
	{
		// Writes the cash field directly instead of going through the AddCash call that
		// CashCostDescription uses.
		player.cash += amount;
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
		return "cash";
	}
	
	public override LootReward CreateLootReward(int amount)
	{
		return new LootCashReward(amount);
	}
	
	public override string GetName()
	{
		Utils.LocalizationUtils.SetTempReplacementText("amount", amount.ToString());
		return Utils.LocalizationUtils.Get("DiamondAmount");
	}
	
	public override GameObject CreateIcon(Transform container)
	{
		return Utils.GameObjectUtils.InstantiateGameObject("Icon/CashIcon", container);
	}
	
	public override GameObject CreateRewardletIcon(Transform container)
	{
		return CreateIcon(container);
	}
	
	public override void NotifyEarnEvent(EarnEventSource eventSource)
	{
		GameEventManager.instance.NotifyCashEarned(amount, eventSource);
	}
}
