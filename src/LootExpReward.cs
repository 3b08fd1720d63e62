/*
 * Represents an experience loot reward. Adding it raises the player's exp by the amount. It shows
 * the exp icon with the XP amount text and reports an exp-earned event. Unlike the cash and coin
 * rewards, it defines no flycon label of its own.
 */
using UnityEngine;

public class LootExpReward : LootValueReward
{
	/// <summary>
	/// Each rewardlet stands for 10 exp.
	/// </summary>
	public const int EXP_PER_REWARDLET = 10;
	
	public LootExpReward()
	{
		valuePerRewardlet = EXP_PER_REWARDLET;
	}
	
	public LootExpReward(int amount)
		: this()
	{
		this.amount = amount;
	}
	
	public override void AddToPlayer(LocalPlayer player)
	{
		player.exp += amount;
	}

	public override Transform GetRewardletTarget()
	{
		return null;
	}
	
	public override AudioClip GetRewardletAudioClip ()
	{
		return null;
	}
	
	public override LootReward CreateLootReward(int amount)
	{
		return new LootExpReward(amount);
	}
	
	public override string GetName()
	{
		Utils.LocalizationUtils.SetTempReplacementText("amount", amount.ToString());
		return Utils.LocalizationUtils.Get("XPAmount");
	}
	
	public override GameObject CreateIcon(Transform container)
	{
		// The icon loads from UI/icons, not from the Icon folder that the other value rewards use.
		return Utils.GameObjectUtils.InstantiateGameObject("UI/icons/ExpIcon", container);
	}
	
	public override GameObject CreateRewardletIcon(Transform container)
	{
		return CreateIcon(container);
	}
	
	public override void NotifyEarnEvent(EarnEventSource eventSource)
	{
		GameEventManager.instance.NotifyExpEarned(amount, eventSource);
	}
}
