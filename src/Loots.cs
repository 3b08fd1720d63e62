/*
 * Holds the rewards produced for one earn event and hands them to the player, adding each reward
 * and then notifying it with the shared eventSource. AddToPlayer hands over everything and nulls
 * the list. AddRewardsToPlayer hands over only matching rewards and removes them. The list is
 * saved as a count followed by each reward's type id and data, and loading rebuilds it in that
 * order.
 */
using System;
using System.Collections.Generic;

/* Saved version of a LootDescription. Contains references to the Loot DescriptionItems.
 */

public class Loots : Savable
{
    // An object indicating how/why these rewards have been attained. This is topedo/quest/battleitem/etc.
    public EarnEventSource eventSource;

    // The actual rewards.
    public List<LootReward> rewards;

    // Adds the rewards to the player, and then clears the rewards from this Loots.
    public void AddToPlayer(LocalPlayer player)
    {
        if (rewards != null)
        {
            foreach (LootReward reward in rewards)
            {
                AddReward(reward, player);
            }
        }
        // Clearing the list keeps a second call from granting the same rewards again.
        rewards = null;
    }

    private void AddReward(LootReward reward, LocalPlayer player)
    {
        reward.AddToPlayer(player);
        reward.NotifyEarnEvent(eventSource);
    }

    public T GetReward<T>() where T : LootReward
    {
        foreach (LootReward reward in rewards)
        {
            if (reward is T)
            {
                return reward as T;
            }
        }
        return null;
    }

    public delegate bool MatchReward(LootReward reward);

    public List<LootReward> AddRewardsToPlayer(MatchReward matchReward, LocalPlayer player)
    {
        List<LootReward> removedRewards = new List<LootReward>();
        if (rewards != null)
        {
            // Iterates backwards so RemoveAt does not shift entries still to be visited, which
            // puts the returned list in reverse of the original order.
            for (int i = rewards.Count - 1; i >= 0; i--)
            {
                LootReward reward = rewards[i];
                if (matchReward(reward))
                {
                    removedRewards.Add(reward);
                    AddReward(reward, player);
                    rewards.RemoveAt(i);
                }
            }
        }

        return removedRewards;
    }

    public void WriteSaveData(UtilBinaryWriter writer)
    {
        SerializerUtils.WriteDummySerializerHeader(writer);
        if (rewards != null)
        {
            writer.Write(rewards.Count);
            foreach (LootReward reward in rewards)
            {
                LootReward.WriteReward(reward, writer);
            }
        }
        else
        {
            // A null list is written as a count of 0.
            writer.Write(0);
        }
    }

    public void ReadSaveData(UtilBinaryReader reader)
    {
        SerializerUtils.ReadDummySerializerHeader(reader);
        int rewardCount = reader.ReadInt32();
        // With a count of 0, rewards is not assigned and keeps its previous value.
        if (rewardCount > 0)
        {
            rewards = new List<LootReward>(rewardCount);
            for (int i = 0; i < rewardCount; i++)
            {
                rewards.Add(LootReward.ReadReward(reader));
            }
        }
    }
}
