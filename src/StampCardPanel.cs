/*
 * Builds the stamp card grid each time the panel is enabled and clears it when disabled. Show
 * stores the card description and activates the menu, whose enabling runs Refresh, so the
 * description must be set first. Refresh creates one square per card day, stamps claimed days and
 * selects the next day when a claim is available; Stamp then animates that selected square and
 * reveals the close button.
 */
using System;
using UnityEngine;

public class StampCardPanel : MenuElement
{
	public GameObject squarePrefab;

	public UILabel titleLabel;

	public UILabel infoLabel;

	public GameObject closeButton;

	private UIGrid entryGrid;

	private GridScroller gridScroller;

	private StampCardDescription description;

	/// <summary>
	/// The square selected by the last Refresh; Stamp animates it.
	/// </summary>
	private StampCardEntry currentStampEntry;

	public void Show(StampCardDescription description)
	{
		this.description = description;
		menuBase.Activate();
	}

	private void Awake()
	{
		entryGrid = GetComponentInChildren<UIGrid>();
		gridScroller = GetComponent<GridScroller>();
	}

	private void OnEnable()
	{
		Refresh();
	}

	public void Refresh()
	{
		ClearContent();
		DateTime now = DateTimeManager.instance.Now;
		int month = now.Month;
		// The month name is localized by key, e.g. month 3 uses the key Month3.
		string monthName = Utils.LocalizationUtils.Get("Month" + month);
		Utils.LocalizationUtils.SetTempReplacementText("month", monthName);
		titleLabel.text = Utils.LocalizationUtils.Get("MonthStampCard");
		int daysInMonth = DateTime.DaysInMonth(now.Year, now.Month);
		// Counts today, so on the 30th of a 31-day month two days are left.
		int daysLeft = daysInMonth - now.Day + 1;
		Utils.LocalizationUtils.SetTempReplacementText("days", daysLeft.ToString());
		infoLabel.text = Utils.LocalizationUtils.Get("EndsInDays");
		int daysClaimed = MainController.instance.localPlayer.dailyRewardProgress.daysClaimed;
		bool claimable = MainController.instance.localPlayer.dailyRewardProgress.IsClaimable(now);
		// Days run from 1 to totalDays, matching reward day numbers.
		for (int i = 1; i <= description.totalDays; i++)
		{
			GameObject square = Utils.GameObjectUtils.InstantiateGameObject(squarePrefab, entryGrid.transform);
			square.name = i.ToString();
			// Colours alternate by day; with an even number per row the row index is added so the
			// rows form a checkerboard, e.g. with 4 per row day 1 (index 1) is white and day 5
			// below it (5 plus row 1 gives 6) is blue.
			int row = (i - 1) / entryGrid.maxPerLine;
			int colourIndex = i;
			if ((entryGrid.maxPerLine & 1) == 0)
			{
				colourIndex += row;
			}
			bool blue = (colourIndex & 1) == 0;
			StampCardEntry entry = square.GetComponent<StampCardEntry>();
			StampCardRewardDescription rewardForDay = description.GetRewardForDay(i);
			// Days up to daysClaimed are stamped, e.g. daysClaimed 3 stamps days 1 to 3.
			bool stamped = i < daysClaimed + 1;
			bool selected = false;
			// Only when a claim is available is day daysClaimed + 1 selected and kept for Stamp.
			if (claimable && i == daysClaimed + 1)
			{
				currentStampEntry = entry;
				selected = true;
			}
			entry.Init(blue, i, rewardForDay, stamped, selected);
		}
		// The close button stays hidden while a claim is pending, so the player has to stamp
		// first.
		closeButton.SetActive(!claimable);
		entryGrid.Reposition();
		// Index daysClaimed is the zero-based position of the next day's square.
		gridScroller.ScrollToEntry(daysClaimed, Anchor.CENTER);
	}

	public void Stamp()
	{
		if (currentStampEntry != null)
		{
			currentStampEntry.Stamp();
		}
		// The close button appears even when no square was selected.
		closeButton.SetActive(true);
	}

	private void ClearContent()
	{
		if (entryGrid != null)
		{
			// Squares are destroyed immediately so the repositioned grid has no leftover children.
			Utils.GameObjectUtils.DestroyAllChildrenImmediate(entryGrid.transform);
			entryGrid.Reposition();
		}
	}

	public void Hide()
	{
		menuBase.Deactivate();
	}

	private void OnDisable()
	{
		ClearContent();
	}
}
