using System.Collections.Generic;
using UnityEngine;

// Base class that represents a loot that is given to the user after completing a quest.
public abstract class LootReward : Savable
{
    // Adds this reward to the player. Will do known stuff, like give the user money. If a reward award is more abstract,
    // then it may do something else.
    public abstract void AddToPlayer(LocalPlayer player);

    // Returns the element that the rewardlet will fly to.
    public abstract Transform GetRewardletTarget();

    // Returns the name of the reward. This is shown to the user after the quest.
    public abstract string GetName();

    // Creates the icon for this reward. This is shown to the user after a quest.
    public abstract GameObject CreateIcon(Transform container);

    // Rewardlets intended to be shown in getting animations.
    public virtual GameObject CreateRewardletIcon(Transform container)
    {
        // By default a rewardlet uses the same icon as the full reward.
        return CreateIcon(container);
    }

    public virtual string GetFlyconTargetLabel()
    {
        return "other";
    }

    public virtual AudioClip GetRewardletAudioClip()
    {
        return null;
    }

    /// <summary>
    /// By default the whole reward flies as a single rewardlet.
    /// </summary>
    public virtual List<LootReward> CreateRewardletLootRewards()
    {
        return new List<LootReward>() { this };
    }

    public virtual int GetCount()
    {
        return 1;
    }

    // Tell the managers that we have earned this reward. This is so the managers can update their status if needed.
    public abstract void NotifyEarnEvent(EarnEventSource eventSource);

    // Writes the state of this LootReward. This is required to save/load if this LootReward is returned as a result of
    // greeting a character (as the lootReward is saved), or if the Character is owned by the player (the character must be
    // saved if it has been met).
    public abstract void WriteSaveData(UtilBinaryWriter writer);

    // Reads the state of this LootReward.
    public abstract void ReadSaveData(UtilBinaryReader reader);

    // Helper method to write a lootReward to file.
    public static void WriteReward(LootReward lootReward, UtilBinaryWriter writer)
    {
        // Writes the type id first so ReadReward knows which subclass to create before reading its
        // fields. The write order here must match the read order there.
        int lootRewardTypeId = LootRewardTypeIdMappings.GetIdFromType(lootReward);
        writer.Write(lootRewardTypeId);
        lootReward.WriteSaveData(writer);
    }

    // Helper method for reading a lootReward from file.
    public static LootReward ReadReward(UtilBinaryReader reader)
    {
        // The id must be one LootRewardTypeIdMappings can create; the result is used without a
        // null check.
        int lootRewardTypeId = reader.ReadInt32();
        LootReward lootReward = LootRewardTypeIdMappings.CreateInstanceFromId(lootRewardTypeId);
        lootReward.ReadSaveData(reader);
        return lootReward;
    }
}
