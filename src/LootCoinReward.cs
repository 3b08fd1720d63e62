/*
 * Represents a coin loot reward. Adding it raises the player's coins by the amount. It shows the
 * coin icon with the gold amount text, reports a coin-earned event and uses the coin flycon label.
 */
using UnityEngine;

public class LootCoinReward : LootValueReward
{
	/// <summary>
	/// The coin reward's valuePerRewardlet of 50 is much larger than the value of 1 used for cash
	/// and energy.
	/// </summary>
	public const int COINS_PER_REWARDLET = 50;
	
	public LootCoinReward()
	{
		valuePerRewardlet = COINS_PER_REWARDLET;
	}
	
	public LootCoinReward(int amount)
		: this()
	{
		this.amount = amount;
	}
	
	public override void AddToPlayer(LocalPlayer player)
	{
		// Adds to the coins field directly, bypassing the AddCoins call that CoinCostDescription
		// uses.
		player.coins += amount;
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
		return "coin";
	}
	
	public override LootReward CreateLootReward(int amount)
	{
		return new LootCoinReward(amount);
	}
	
	public override string GetName()
	{
		Utils.LocalizationUtils.SetTempReplacementText("amount", amount.ToString());
		return Utils.LocalizationUtils.Get("GoldAmount");
	}
	
	public override GameObject CreateIcon(Transform container)
	{
		return Utils.GameObjectUtils.InstantiateGameObject("Icon/CoinIcon", container);
	}
	
	public override GameObject CreateRewardletIcon(Transform container)
	{
		return CreateIcon(container);
	}
	
	public override void NotifyEarnEvent(EarnEventSource eventSource)
	{
		GameEventManager.instance.NotifyCoinEarned(amount, eventSource);
	}
}
