/// <summary>
/// Represents a loot reward that carries a score amount. Adding it to the player changes nothing.
/// It shows a fish icon with the score amount text, creates copies of itself with a new amount, and
/// reports its amount as a coin-earned event. Unlike the cash, coin and exp rewards, its default
/// constructor does not set valuePerRewardlet.
/// </summary>
public class LootScoreReward : LootValueReward
{
	//
	// commands
	//
	public LootScoreReward()
	{
	}
	
	public LootScoreReward(int amount)
		: this()
	{
		this.amount = amount;
	}
	
	public override void AddToPlayer(LocalPlayer player)
	{
	}
	
	public override UnityEngine.Transform GetRewardletTarget()
	{
		return null;
	}
	
	public override UnityEngine.AudioClip GetRewardletAudioClip()
	{
		return null;
	}

	public override LootReward CreateLootReward(int amount)
	{
		return new LootScoreReward(amount);
	}
	
	public override string GetName()
	{
		Utils.LocalizationUtils.SetTempReplacementText("amount", amount.ToString());
		return Utils.LocalizationUtils.Get("ScoreAmount");
	}
	
	public override UnityEngine.GameObject CreateIcon(UnityEngine.Transform container)
	{
		return Utils.GameObjectUtils.InstantiateGameObject("PickupPrefabs/Fish1Icon", container);
	}
	
	public override UnityEngine.GameObject CreateRewardletIcon(UnityEngine.Transform container)
	{
		return CreateIcon(container);
	}
	
	public override void NotifyEarnEvent(EarnEventSource eventSource)
	{
		GameEventManager.instance.NotifyCoinEarned(amount, eventSource);
	}
}
