/*
 * Decides when the monthly stamp card appears and applies a day's stamp. ShouldShowStampCard
 * updates the local player's daily reward progress and checks it against this month's card; it and
 * ShowStampCard both store that card in a shared field, which StampCard then reads to find the
 * reward for the claimed day. StampCard claims the day, grants any reward, raises a game event and
 * tells the stamp card menu to animate the stamp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utils;

public class StampCardManager : SingletonBehaviour
{
	/// <summary>
	/// 43200 seconds is 12 hours after the first launch time stored in preferences.
	/// </summary>
	private const float SECONDS_SINCE_FIRST_LAUNCH_TO_SHOW_DAILY_REWARD = 43200f;

	/// <summary>
	/// Set by ShouldShowStampCard or ShowStampCard; StampCard reads it, so one of them must run
	/// first.
	/// </summary>
	private StampCardDescription stampCardDescription;

	private List<StampCardDescription> stampCardDescriptions;

	public static StampCardManager instance
	{
		get
		{
			return GetInstance<StampCardManager>();
		}
	}

	private void Awake()
	{
		RegisterInstance();
		// Loaded once; later month lookups search this list.
		stampCardDescriptions = DescriptionDatabase.FindDescriptions<StampCardDescription>();
	}

	public bool ShouldShowStampCard()
	{
		// Never shows while the begin panel is open.
		if (Menus.instance.beginPanel.gameObject.activeSelf)
		{
			return false;
		}
		DailyRewardProgress dailyRewardProgress = MainController.instance.localPlayer.dailyRewardProgress;
		// Progress is brought up to the current time before the claimable check.
		dailyRewardProgress.Update(DateTimeManager.instance.Now);
		if (!dailyRewardProgress.IsClaimable(DateTimeManager.instance.Now))
		{
			return false;
		}
		stampCardDescription = GetThisMonthCard();
		// Once every day of the card is claimed, e.g. 28 of 28, the card stays hidden.
		if (dailyRewardProgress.daysClaimed >= stampCardDescription.totalDays)
		{
			return false;
		}
		// Even with a claim available, nothing shows until 12 hours after first launch.
		TimeSpan sinceFirstLaunch = DateTimeManager.instance.Now - Prefs.GetDateTime("firstLaunchTime");
		if (sinceFirstLaunch.TotalSeconds < SECONDS_SINCE_FIRST_LAUNCH_TO_SHOW_DAILY_REWARD)
		{
			return false;
		}
		return true;
	}

	public void ShowStampCard()
	{
		stampCardDescription = GetThisMonthCard();
		Menus.instance.stampCardMenu.Show(stampCardDescription);
	}

	/// <summary>
	/// Month 0 acts as the fallback card when no card matches the current month (1 to 12); if
	/// neither exists the result is null.
	/// </summary>
	private StampCardDescription GetThisMonthCard()
	{
		StampCardDescription stampCardDescriptionForMonth = GetStampCardDescriptionForMonth(DateTimeManager.instance.Now.Month);
		if (stampCardDescriptionForMonth == null)
		{
			stampCardDescriptionForMonth = GetStampCardDescriptionForMonth(0);
		}
		return stampCardDescriptionForMonth;
	}

	/// <summary>
	/// Returns the first card in database order with that month.
	/// </summary>
	private StampCardDescription GetStampCardDescriptionForMonth(int month)
	{
		foreach (StampCardDescription stampCardDescription in stampCardDescriptions)
		{
			if (stampCardDescription.month == month)
			{
				return stampCardDescription;
			}
		}
		return null;
	}

	public void StampCard()
	{
		DailyRewardProgress dailyRewardProgress = MainController.instance.localPlayer.dailyRewardProgress;
		dailyRewardProgress.Claim(DateTimeManager.instance.Now);
		// The reward is looked up with daysClaimed as read after Claim; the panel selected day
		// daysClaimed + 1 before the claim.
		StampCardRewardDescription rewardForDay = stampCardDescription.GetRewardForDay(dailyRewardProgress.daysClaimed);
		if (rewardForDay != null)
		{
			// Days without a reward still get the event and the stamp animation.
			rewardForDay.TryConsume(MainController.instance.localPlayer, new EarnEventSource(EarnEventSourceType.StampCard));
		}
		GameEventManager.instance.NotifyDailyBonusStamped(dailyRewardProgress.daysClaimed);
		Menus.instance.stampCardMenu.Stamp();
	}

	public void HideStampCard()
	{
		Menus.instance.stampCardMenu.Hide();
	}

	private void OnDestroy()
	{
		RemoveInstance();
	}
}
