using System.Collections.Generic;
using Powerups;
using Utils;

/// <summary>
/// Which power-ups there are: the boosters sold before a run (power-up descriptions tagged
/// "shop") and the ones a power-up pickup without its own power-up can turn into (tagged
/// "ingame").
/// </summary>
public static class PowerupGenerator
{
	public const string IN_SHOP_TAG = "shop";
	public const string INGAME_TAG = "ingame";

	/// <summary>
	/// One of the in-game power-ups at random; null when there is none.
	/// </summary>
	public static PowerupDescription GenerateNextIngamePowerupDescription()
	{
		List<PowerupDescription> powerupDescriptions = DescriptionDatabase.FindDescriptions<PowerupDescription>(
			powerupDescription => powerupDescription.HasTag(INGAME_TAG));
		return RandomUtils.PickRandomFromArray<PowerupDescription>(powerupDescriptions);
	}

	public static PowerupDescription[] GetInShopPowerupDescriptions()
	{
		return DescriptionDatabase.FindDescriptions<PowerupDescription>(
			powerupDescription => powerupDescription.HasTag(IN_SHOP_TAG)).ToArray();
	}
}
