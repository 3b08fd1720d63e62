/// <summary>
/// Represents a loot reward that carries a token amount. Adding it to the player changes nothing.
/// It uses the coin icon with the token amount text, uses the coin resource prefab for rewardlets,
/// and reports its amount as a coin-earned event. Like the score reward, its default constructor
/// sets no valuePerRewardlet.
/// </summary>
public class LootTokenReward : LootValueReward
{
	//
	// commands
	//
	public LootTokenReward()
	{
	}
	
	public LootTokenReward(int amount)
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
		return new LootTokenReward(amount);
	}
	public override string GetName()
	{
		Utils.LocalizationUtils.SetTempReplacementText("amount", amount.ToString());
		return Utils.LocalizationUtils.Get("TokenAmount");
	}
	
	public override UnityEngine.GameObject CreateIcon(UnityEngine.Transform container)
	{
		return Utils.GameObjectUtils.InstantiateGameObject("Icon/CoinIcon", container);
	}
	
	public override UnityEngine.GameObject CreateRewardletIcon(UnityEngine.Transform container)
	{
		return Utils.GameObjectUtils.InstantiateGameObject("Resource/coin", container);
	}
	
	public override void NotifyEarnEvent(EarnEventSource eventSource)
	{
		GameEventManager.instance.NotifyCoinEarned(amount, eventSource);
	}
}
