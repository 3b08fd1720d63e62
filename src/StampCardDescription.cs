/*
 * Holds one stamp card read from XML: its month, its length in days, and rewards tied to
 * particular days, with a lookup by day number.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

public class StampCardDescription : Description
{
	public int month { get; private set; }

	public int totalDays { get; private set; }

	private List<StampCardRewardDescription> rewards;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		month = ParseIntXmlAttribute(element, "month");
		totalDays = ParseIntXmlAttribute(element, "totalDays");
		rewards = new List<StampCardRewardDescription>();
		// Tracks the highest reward day seen so it can stand in for a missing length.
		int lastRewardDay = 0;
		foreach (XElement rewardElement in element.Elements("reward"))
		{
			StampCardRewardDescription stampCardRewardDescription = new StampCardRewardDescription();
			stampCardRewardDescription.InitializeFromXml(rewardElement);
			rewards.Add(stampCardRewardDescription);
			if (stampCardRewardDescription.day > lastRewardDay)
			{
				lastRewardDay = stampCardRewardDescription.day;
			}
		}
		// A totalDays of 0 is replaced by the last reward day, e.g. rewards on days 1, 7 and 28
		// give a 28-day card.
		if (totalDays == 0)
		{
			totalDays = lastRewardDay;
		}
	}

	/// <summary>
	/// Returns the first reward whose day matches, or null when no reward is set for that day.
	/// </summary>
	public StampCardRewardDescription GetRewardForDay(int day)
	{
		StampCardRewardDescription result = null;
		foreach (StampCardRewardDescription reward in rewards)
		{
			if (reward.day == day)
			{
				result = reward;
				break;
			}
		}
		return result;
	}
}
