/*
 * Shows a notification list of only those daily and weekly tasks that made progress or can be
 * claimed. TryToShow rebuilds the grid, clears each listed task's progressFlag and activates the
 * menu only when at least one entry was created. The return value tells the caller whether the
 * menu appeared.
 */
using UnityEngine;
using Utils;

/// <summary>
/// Show some notifications for challenge progress,
/// including challenge task progress and the ability to claim reward.
/// </summary>
public class ChallengeProgressMenu : MenuElement
{
	public GameObject taskEntryPrefab;
	public GameObject taskCompletedEntryPrefab;
	public UIGrid taskGrid;

	private void OnDisable()
	{
		GameObjectUtils.DestroyAllChildren(taskGrid.transform);
	}

	public bool TryToShow()
	{
		GameObjectUtils.DestroyAllChildren(taskGrid.transform);
		CreateProgressedTaskEntries(ChallengeManager.instance.dailyChallengeItem);
		CreateProgressedTaskEntries(ChallengeManager.instance.weeklyChallengeItem);

		if (taskGrid.transform.childCount > 0)
		{
			menuBase.Activate();
			taskGrid.Reposition();
			return true;
		}
		else
		{
			return false;
		}
	}

	private void CreateProgressedTaskEntries(ChallengeItem challengeItem)
	{
		foreach (ChallengeTask task in challengeItem.tasks)
		{
			// Clearing the flag consumes it. The next TryToShow lists this task again only if new
			// progress sets the flag or loots remain claimable.
			if (task.progressFlag || task.CanClaimLoots())
			{
				task.progressFlag = false;
				CreateTaskEntry(task, challengeItem);
			}
		}
	}

	private ChallengeTaskMenuEntry CreateTaskEntry(
		ChallengeTask task,
		ChallengeItem challengeItem)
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
			taskGrid.transform);
		ChallengeTaskMenuEntry entry =
			clone.GetComponent<ChallengeTaskMenuEntry>();
		entry.SetChallengeTask(task, challengeItem);

		return entry;
	}
}
