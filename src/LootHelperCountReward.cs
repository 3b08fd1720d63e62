/*
 * Represents a loot reward that raises the player's iHelpSpriteCount by its amount, shown with the
 * coin icon and the helper amount text. The class has no access modifier, so it is internal to its
 * assembly.
 */
using UnityEngine;

class LootHelperCountReward : LootValueReward
{
	/// <summary>
	/// Each rewardlet stands for 5 helpers.
	/// </summary>
	public const int HELPERCOUNT_PER_REWARDLET = 5;
	
	public LootHelperCountReward()
	{
		valuePerRewardlet = HELPERCOUNT_PER_REWARDLET;
	}
	
	public LootHelperCountReward(int amount)
		: this()
	{
		this.amount = amount;
	}
	
	public override void AddToPlayer(LocalPlayer player)
	{
		player.iHelpSpriteCount += amount;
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
		return "helperCount";
	}
	
	public override LootReward CreateLootReward(int amount)
	{
		return new LootHelperCountReward(amount);
	}
	
	public override string GetName()
	{
		Utils.LocalizationUtils.SetTempReplacementText("amount", amount.ToString());
		return Utils.LocalizationUtils.Get("HelperAmount");
	}
	
	public override GameObject CreateIcon(Transform container)
	{
		// The coin icon is reused for both the reward icon and its rewardlets.
		return Utils.GameObjectUtils.InstantiateGameObject("Icon/CoinIcon", container);
	}
	
	public override GameObject CreateRewardletIcon(Transform container)
	{
		return CreateIcon(container);
	}
	
	/// <summary>
	/// Helpers are no coins; the player's LittleHelperAddedEvent reports them when AddToPlayer
	/// raises the count.
	/// </summary>
	public override void NotifyEarnEvent(EarnEventSource eventSource)
	{
	}
}
