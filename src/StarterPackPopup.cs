/*
 * Popup for one starter pack. When enabled it hands the pack to the IAPPromoPopup component and,
 * if the pack has a date limit, rewrites the title once a second with the time left until that
 * limit ends. IsLastChance reports whether the pack is still purchasable while the player's
 * experience already places them above the pack's level cap.
 */
using System;
using UnityEngine;
using Requirements;

public class StarterPackPopup : MenuElement
{
	public UILabel title;

	/// <summary>
	/// End of the pack's date limit, compared against local DateTime.Now.
	/// </summary>
	private DateTime endTime;

    /// <summary>
    /// Set by the manager before showing; picks which events the popup's buttons report.
    /// </summary>
    public StarterPackPopupPos popupPos = StarterPackPopupPos.SPPP_START;

	private IAPStarterPackDescription _starterPackDescription;

	public IAPStarterPackDescription starterPackDescription
	{
		get
		{
			return _starterPackDescription;
		}
		set
		{
			_starterPackDescription = value;
		}
	}

	private void refreshLabel()
	{
		DateTime now = DateTime.Now;
		TimeSpan timeSpan = endTime.Subtract(now);
		if (timeSpan.TotalSeconds > 0.0)
		{
			// Shows the remaining days, hours, minutes and seconds; after the end time the title
			// switches to a fixed message.
			title.text = "还剩" + timeSpan.Days + "天" + timeSpan.Hours + "小时" + timeSpan.Minutes + "分" + timeSpan.Seconds + "秒";
		}
		else
		{
			title.text = "已经结束！";
		}
	}

	/// <summary>
	/// Expects starterPackDescription to be set before enabling, as the manager's UpdateStartPack
	/// does.
	/// </summary>
	private void OnEnable()
	{
		IAPPromoPopup promoPopup = GetComponent<IAPPromoPopup>();
		promoPopup.SetIAPDescription(starterPackDescription);
		DateLimitRequirement dateLimitRequirement = _starterPackDescription.requirements.FindRequirement<DateLimitRequirement>();
		if (dateLimitRequirement != null)
		{
			endTime = dateLimitRequirement.endDateTime;
			// Runs at once and then every second until OnDisable cancels it.
			InvokeRepeating("refreshLabel", 0f, 1f);
		}
	}

	private void OnDisable()
	{
		CancelInvoke("refreshLabel");
	}

	public bool IsLastChance()
	{
		if (starterPackDescription != null && starterPackDescription.IsAvailableToPurchase(null))
		{
			PlayerLevelRequirement playerLevelRequirement = starterPackDescription.requirements.FindRequirement<PlayerLevelRequirement>();
			// Only packs with a level requirement and a player with a pending level-up can be a
			// last chance.
			if (playerLevelRequirement != null && MainController.instance.localPlayer.CanLevelUp())
			{
				LevelDescription level = LevelDatabase.GetLevel(MainController.instance.localPlayer.exp);
				// E.g. a maxLevel of 5 with experience worth level 6 gives true.
				if (level.level > playerLevelRequirement.maxLevel)
				{
					return true;
				}
			}
		}
		return false;
	}
}
