/*
 * Maps numeric reward ids to LootReward types in both directions, so a reward can be stored as an
 * id and later recreated as a new empty instance of its type. Lookups of unknown ids give null,
 * and unmapped types give 0.
 */
using System.Collections.Generic;
using System;

public class LootRewardTypeIdMappings
{
	public static Dictionary<int, Type> mappings;
	
	static LootRewardTypeIdMappings()
	{
		// Id 3 is not assigned; ids must stay unique, because Add throws on a duplicate key.
		mappings = new Dictionary<int, Type>();
		mappings.Add(1, typeof(LootCashReward));
		mappings.Add(2, typeof(LootCoinReward));
		mappings.Add(4, typeof(LootExpReward));
		mappings.Add(5, typeof(LootItemReward));
		mappings.Add(6, typeof(LootScoreReward));
		mappings.Add(7, typeof(LootTokenReward));
		mappings.Add(8, typeof(LootFriendEnergyReward));
		mappings.Add(9, typeof(LootRefillEnergyReward));
		mappings.Add(10, typeof(LootHelperCountReward));
	}
	
	public static Type GetTypeFromId(int id)
	{
		if (mappings.ContainsKey(id)) {
			return mappings[id];
		}
		
		return null;
	}
	
	public static LootReward CreateInstanceFromId(int id)
	{
		var type = GetTypeFromId(id);
		if (type != null) {
			return Activator.CreateInstance(type) as LootReward;
		}
		
		return null;
	}
	
	public static int GetIdFromType(LootReward lootReward)
	{
		// Matches the exact runtime type, so a subclass of a mapped type gets 0, as does any
		// unmapped reward.
		Type type = lootReward.GetType();
		foreach (KeyValuePair<int, Type> entry in mappings)
		{
			if (entry.Value == type) {
				return entry.Key;
			}
		}
		
		return 0;
	}
}
