using System.Collections.Generic;
using UnityEngine;

// Base class for rewards with an integer value - coin, cash, helpers.
public abstract class LootValueReward : LootReward
{
    // The value of the reward.
    public int amount;

    // Creates a copy of the loot with the specified amount.
    public abstract LootReward CreateLootReward(int amount);

    public override int GetCount()
    {
        return amount;
    }

    // Max value of a rewardlet.
    protected int valuePerRewardlet = 1;

    /// <summary>
    /// Splits the amount into pieces of at most valuePerRewardlet. For example, 7 with 3 per
    /// rewardlet gives 3, 3 and 1. An amount of 0 or less gives an empty list.
    /// </summary>
    public override List<LootReward> CreateRewardletLootRewards()
    {
        List<LootReward> rewardlets = new List<LootReward>();
        int remainingValue = amount;
        while (remainingValue > 0)
        {
            int valueReduction = Mathf.Min(remainingValue, valuePerRewardlet);
            remainingValue -= valueReduction;

            rewardlets.Add(CreateLootReward(valueReduction));
        }
        return rewardlets;
    }

    public override void WriteSaveData(UtilBinaryWriter writer)
    {
        // The header must come before the amount, in the same order as ReadSaveData.
        SerializerUtils.WriteDummySerializerHeader(writer);
        writer.Write(amount);
    }

    public override void ReadSaveData(UtilBinaryReader reader)
    {
        SerializerUtils.ReadDummySerializerHeader(reader);
        amount = reader.ReadInt32();
    }
}
