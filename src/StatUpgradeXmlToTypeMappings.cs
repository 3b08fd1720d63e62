/*
 * Static table from XML element names to stat upgrade types, built once, from which new upgrade
 * instances are created by name.
 */
using System;
using System.Collections.Generic;

public class StatUpgradeXmlToTypeMappings
{
	public static Dictionary<string, Type> mappings;

	static StatUpgradeXmlToTypeMappings()
	{
		// Dictionary.Add throws on a repeated key, so each name can appear only once here.
		mappings = new Dictionary<string, Type>();
		mappings.Add("magnet", typeof(MagnetStatUpgradeDescription));
		mappings.Add("rocket", typeof(RocketStatUpgradeDescription));
		mappings.Add("invincibility", typeof(InvincibilityStatUpgradeDescription));
		mappings.Add("flight", typeof(FlightStatUpgradeDescription));
		mappings.Add("score", typeof(ScoreStatUpgradeDescription));
		mappings.Add("bonusStar", typeof(BonusStarStatUpgradeDescription));
		mappings.Add("crateCoins", typeof(CrateCoinsStatUpgradeDescription));
		mappings.Add("doubleJump", typeof(DoubleJumpStatUpgradeDescription));
		mappings.Add("flightFill", typeof(FlightFillStatUpgradeDescription));
		mappings.Add("freeLife", typeof(FreeLifeStatUpgradeDescription));
		mappings.Add("hitMushroom", typeof(HitMushroomStatUpgradeDescription));
		mappings.Add("hitObstacle", typeof(HitObstacleStatUpgradeDescription));
		mappings.Add("iceBlockTaps", typeof(IceBlockTapsStatUpgradeDescription));
		mappings.Add("removeSnow", typeof(RemoveSnowStatUpgradeDescription));
		mappings.Add("gold", typeof(GoldStatUpgradeDescription));
		mappings.Add("boosterCost", typeof(BoosterCostStatUpgradeDescription));
		mappings.Add("flightMeterStart", typeof(FlightMeterStartStatUpgradeDescription));
		mappings.Add("magnetRadius", typeof(MagnetRadiusStatUpgradeDescription));
	}

	public static StatUpgradeDescription CreateStatUpgradeDescriptionFromXmlName(string xmlName)
	{
		// Lookup uses the default case-sensitive comparer, so "Magnet" finds nothing. A null name
		// throws, and an unknown name returns null.
		if (mappings.ContainsKey(xmlName))
		{
			// The type must have a public parameterless constructor.
			return Activator.CreateInstance(mappings[xmlName]) as StatUpgradeDescription;
		}
		else
		{
			return null;
		}
	}
}
