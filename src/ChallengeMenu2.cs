/*
 * Builds the daily and weekly challenge task lists each time the menu opens and destroys them when
 * it closes, so every opening shows fresh task state. OnEnable updates the challenge items first,
 * then fills each grid and sets the time-left labels once. Those labels are not updated while the
 * menu stays open.
 */
using Utils;
using UnityEngine;

/// <summary>
/// Menu used in the challenge menu.
/// </summary>
public class ChallengeMenu2 : MenuElement
{
	public GameObject taskEntryPrefab;
	public GameObject taskCompletedEntryPrefab;
	public UIGrid dailyTaskGrid;
	public UIGrid weeklyTaskGrid;
	public UILabel dailyChallengeTimeLeftLabel;
	public UILabel weeklyChallengeTimeLeftLabel;

	private void OnEnable()
	{
		ChallengeManager.instance.UpdateChallengeItems();
		CreateTaskEntries(
			ChallengeManager.instance.dailyChallengeItem,
			dailyTaskGrid);
		CreateTaskEntries(
			ChallengeManager.instance.weeklyChallengeItem,
			weeklyTaskGrid);
		RefreshTimeLeft();
	}

	private void OnDisable()
	{
		GameObjectUtils.DestroyAllChildren(dailyTaskGrid.transform);
		GameObjectUtils.DestroyAllChildren(weeklyTaskGrid.transform);
	}

	private void RefreshTimeLeft()
	{
		string timeString = TimeUtils.GetTimeStringInDaysOrHoursOrMinutes(
			ChallengeManager.instance.dailyChallengeItem.GetTimeToExpire(DateTimeManager.instance.Now),
			TimeUnitStringFormat.Normal);
		// Each label needs its replacement set right before its lookup, because both use the same
		// "time" key and the second call overwrites the first.
		LocalizationUtils.SetTempReplacementText("time", timeString);
		dailyChallengeTimeLeftLabel.text = LocalizationUtils.Get("TimeLeft");

		timeString = TimeUtils.GetTimeStringInDaysOrHoursOrMinutes(
			ChallengeManager.instance.weeklyChallengeItem.GetTimeToExpire(DateTimeManager.instance.Now),
			TimeUnitStringFormat.Normal);
		LocalizationUtils.SetTempReplacementText("time", timeString);
		weeklyChallengeTimeLeftLabel.text = LocalizationUtils.Get("TimeLeft");
	}

	private void CreateTaskEntries(
		ChallengeItem challengeItem,
		UIGrid grid)
	{
		foreach (ChallengeTask task in challengeItem.tasks)
		{
			GameObject entryPrefab;

			if (task.IsCompleted())
			{
				// Show special UI for tasks that have already finished
				entryPrefab = taskCompletedEntryPrefab;
			}
			else
			{
				entryPrefab = taskEntryPrefab;
			}

			GameObject clone = GameObjectUtils.InstantiateGameObject(
				entryPrefab,
				grid.transform);
			ChallengeTaskMenuEntry entry =
				clone.GetComponent<ChallengeTaskMenuEntry>();
			entry.SetChallengeTask(task, challengeItem);
		}

		// Repositioning after all clones are added lays the grid out once.
		grid.Reposition();
	}
}
