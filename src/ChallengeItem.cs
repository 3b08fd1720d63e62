/*
 * Player item holding one challenge session: its active time window, the window's start and the
 * tasks picked for it. Update begins a session when none is active or the current one has expired;
 * picking tasks replaces the old ones, and new tasks start at once only after StartTasks has run.
 * StartTasks and StopTasks flip a shared flag and start or stop every task. Save data records
 * whether a session is active, its start time and every task with its description.
 */
using System;
using System.Collections.Generic;
using Item;
using UnityEngine;
using Utils;

public class ChallengeItem : BaseItem
{
	public List<ChallengeTask> tasks = new List<ChallengeTask>();
	public QuestTimeDescription activeTimeDescription;
	public DateTime startTime;
	/// <summary>
	/// Tracks whether the owner has asked tasks to run, so that tasks created later start at once.
	/// </summary>
	private bool tasksStarted = false;
		
	public ChallengeItem(ChallengeDescription challengeDescription) : base(challengeDescription)
	{
	}

	public ChallengeDescription challengeDescription
	{
		get
		{
			return description as ChallengeDescription;
		}
	}

	private void StartNewSession(DateTime now)
	{
		// A null result means no window covers now; the old tasks and window then stay as they
		// were.
		activeTimeDescription = challengeDescription.timeGroup.GetActiveQuestTime(now);
		
		if (activeTimeDescription != null)
		{
			// stop existing tasks
			RemoveTasks();

			// start timer
			startTime = activeTimeDescription.GetStartDateTime(now);
			
			// pick challenge tasks:
			List<ChallengeTaskDescription> challengeTaskDescriptions = challengeDescription.PickChallengeTasks(now);

			// New tasks start at once if the item's tasks are running (StartTasks has run).
			foreach (ChallengeTaskDescription challengeTaskDescription in challengeTaskDescriptions)
			{
				// Tasks are added in the order PickChallengeTasks returns them.
				ChallengeTask task = challengeTaskDescription.CreateChallengeTask();
				tasks.Add(task);
				if (tasksStarted)
				{
					task.Start();
				}
			}
		}
	}

	public void Update(DateTime now)
	{
		if (IsSessionActive())
		{
			// Expired tasks are removed here even if StartNewSession finds no new window, because
			// it only clears tasks when a window is found.
			if (IsSessionExpired(now))
			{
				// stop existing tasks
				RemoveTasks();

				StartNewSession(now);
			}
		}
		else
		{
			StartNewSession(now);
		}
	}

	public bool IsSessionActive()
	{
		return activeTimeDescription != null;
	}

	public bool IsSessionExpired(DateTime now)
	{
		// Requires an active session; activeTimeDescription is dereferenced without a check.
		return activeTimeDescription.HasExpired(startTime, now);
	}

	public float GetTimeToExpire(DateTime now)
	{
		// Also requires an active session. With an expiry 90 seconds after now, this returns 90;
		// once now is past the expiry time it returns 0 and never a negative value.
		DateTime expireTime = activeTimeDescription.GetExpireTime(startTime);
		
		if (expireTime > now)
		{
			// return the time difference in seconds:
			return (float)((expireTime - now).TotalSeconds);
		}
		
		return 0;
	}

	public void StartTasks()
	{
		// Calling this again does nothing, so tasks are not started twice.
		if (!tasksStarted)
		{
			tasksStarted = true;
			foreach (ChallengeTask task in tasks)
			{
				task.Start();
			}
		}
	}

	public void StopTasks()
	{
		if (tasksStarted)
		{
			tasksStarted = false;
			foreach (ChallengeTask task in tasks)
			{
				task.Stop();
			}
		}
	}

	private void RemoveTasks()
	{
		// Tasks are stopped before being dropped so they stop listening; tasksStarted is kept
		// for the next session's tasks.
		foreach (ChallengeTask task in tasks)
		{
			task.Stop();
		}
		tasks.Clear();
	}

	protected override void WriteSaveDataImpl(UtilBinaryWriter writer)
	{
		// The field order below must match ReadSaveDataImpl exactly.
		SerializerUtils.WriteDummySerializerHeader(writer);

		bool sessionIsActive = IsSessionActive();
		writer.Write(sessionIsActive);
		
		if (sessionIsActive)
		{
			// The start time is written only for an active session, and the reader relies on the
			// preceding flag to know whether to read it.
			BinarySaveUtils.WriteDateTime(startTime, writer);
		}
		
		writer.Write(tasks.Count);

		foreach (ChallengeTask challengeTask in tasks)
		{
			BinarySaveUtils.WriteDescription(challengeTask.description, writer);
			challengeTask.WriteSaveData(writer);
		}
	}

	protected override void ReadSaveDataImpl(UtilBinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);

		bool sessionIsActive = reader.ReadBoolean();
		
		if (sessionIsActive)
		{
			startTime = BinarySaveUtils.ReadDateTime(reader);
			// The window is not saved; it is looked up again from the saved start time.
			activeTimeDescription = challengeDescription.timeGroup.GetActiveQuestTime(startTime);
		}

		int taskCount = reader.ReadInt32();
		
		for (int i = 0; i < taskCount; ++i)
		{
			// Each task's description is read back first so the right task subclass can be built
			// before it reads its own data.
			ChallengeTaskDescription challengeTaskDescription = BinarySaveUtils.ReadDescription(reader) as ChallengeTaskDescription;
			ChallengeTask challengeTask = challengeTaskDescription.CreateChallengeTask();
			challengeTask.ReadSaveData(reader);
			tasks.Add(challengeTask);
		}
	}
}
