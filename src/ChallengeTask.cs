/*
 * Abstract challenge goal that reports progress as a current and maximum value and holds the loot
 * earned on completion. Start creates loot once from the description's lootable and then calls the
 * subclass hook, unless the task is already complete. Loot is claimed through one of two paths,
 * both of which set lootsClaimed and notify GameEventManager. Save data records the claim flag,
 * optional loot and subclass data, in that order.
 */
using System.Collections.Generic;
using UnityEngine;
using Utils;

public abstract class ChallengeTask : Savable
{
	public ChallengeTaskDescription description;
		
	public Loots loots;
	/// <summary>
	/// Once true, the task counts as completed whatever its current value is.
	/// </summary>
	public bool lootsClaimed = false;
	/// <summary>
	/// Set by OnProgress; nothing in this class clears it.
	/// </summary>
	public bool progressFlag = false;

	public ChallengeTask(ChallengeTaskDescription description) 
	{
		this.description = description;
	}

	public void Start()
	{
		if (!IsCompleted())
		{
			// Loot is created at most once; loot restored from save data is kept.
			if (this.loots == null && description.lootable != null)
			{
				this.loots = description.lootable.CreateLoots(new EarnEventSource(EarnEventSourceType.Challenge));
			}
			
			StartImpl();
		}
	}

	protected virtual void StartImpl()
	{
	}

	public virtual void Stop()
	{
	}

	public bool IsCompleted()
	{
		// With a current value of 3 and a maximum of 3, or with loot already claimed, this returns
		// true.
		return lootsClaimed || GetCurrentValue() >= GetMaxValue();
	}

	public string GetProgressText()
	{
		int maxValue = GetMaxValue();
		// The current value is capped for display: with a current value of 5 and a maximum of 3,
		// this gives "3/3".
		return Mathf.Min(GetCurrentValue(), maxValue) + "/" + maxValue;
	}

	public bool CanClaimLoots()
	{
		return loots != null && IsCompleted() && !lootsClaimed;
	}

	public void ClaimLoots(LocalPlayer player, ChallengeItem challengeItem)
	{
		// Guards against granting loot twice; the claim notification still fires if there is no
		// loot.
		if (!lootsClaimed)
		{
			if (loots != null)
			{
				loots.AddToPlayer(player);
			}

			OnLootsClaimed(challengeItem);
		}
	}

	public List<LootReward> CreateRewardletLootRewards(LocalPlayer player, ChallengeItem challengeItem)
	{
		List<LootReward> lootRewardsForAnimation = null;
	
		// Returns null if loot was already claimed or never created; otherwise returns every
		// rewardlet reward for animation.
		if (!lootsClaimed)
		{
			if (loots != null)
			{
				lootRewardsForAnimation = new List<LootReward>();

				// Save loot rewards to player because LearderboardMenu won't read difference.
				foreach (LootReward lootReward in loots.rewards)
				{
					List<LootReward> rewardletLootRewards = lootReward.CreateRewardletLootRewards();
					lootRewardsForAnimation.AddRange(rewardletLootRewards);
					MainController.instance.localPlayer.lootRewards.UnionWith(rewardletLootRewards);
				}

				// Rewards are dropped once copied to the player's reward set.
				loots.rewards = null;
			}

			OnLootsClaimed(challengeItem);
		}

		return lootRewardsForAnimation;
	}

	private void OnLootsClaimed(ChallengeItem parentChallengeItem)
	{
		lootsClaimed = true;
		GameEventManager.instance.NotifyChallengeTaskCompletedAndClaimed(this, parentChallengeItem);
	}

	protected void OnProgress()
	{
		progressFlag = true;

		// A task stops listening as soon as a progress step completes it.
		if (IsCompleted())
		{
			Stop();
		}
	}

	public void WriteSaveData(UtilBinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);

		// Layout: header, claim flag, loot presence flag, loot data when present, then subclass
		// data; ReadSaveData mirrors this order.
		writer.Write(lootsClaimed);

		if (loots != null)
		{
			writer.Write(true);
			loots.WriteSaveData(writer);
		}
		else
		{
			writer.Write(false);
		}

		WriteSaveDataImpl(writer);
	}

	public void ReadSaveData(UtilBinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);

		lootsClaimed = reader.ReadBoolean();

		// When the flag is false, any existing loot field is left as it is.
		if (reader.ReadBoolean())
		{
			loots = new Loots();
			loots.ReadSaveData(reader);
		}

		ReadSaveDataImpl(reader);
	}

	protected abstract void WriteSaveDataImpl(UtilBinaryWriter writer);
	protected abstract void ReadSaveDataImpl(UtilBinaryReader reader);
	public abstract int GetCurrentValue();
	public abstract int GetMaxValue();
}
