using System;
using System.Collections.Generic;
using Achievements.Descriptions;
using EventExtension;
using Utils;

namespace Achievements
{
	/// <summary>
	/// A player's achievements, one for each achievement description. It passes completions on to
	/// achievementCompleted and progress on to the platforms' achievement services, and saves the
	/// progress with the player.
	/// </summary>
	public class AchievementManager
	{
		private List<Achievement> _achievements = new List<Achievement>();

		private List<RemoteAchievements> remoteAchievements = new List<RemoteAchievements>();

		private Action<AchievementDescription> _achievementCompleted;

		public AchievementManager()
		{
			foreach (AchievementDescription achievementDescription in DescriptionDatabase.FindDescriptions<AchievementDescription>())
			{
				_achievements.Add(achievementDescription.CreateAchievement(this));
			}
		}

		public IEnumerable<Achievement> achievements
		{
			get
			{
				return _achievements;
			}
		}

		/// <summary>
		/// Raised with the description of each achievement completed. GameEventManager subscribes
		/// when it wakes, after the local player is loaded; most achievements listen to it, so the
		/// achievements start (or restart) listening then.
		/// </summary>
		public event Action<AchievementDescription> achievementCompleted
		{
			add
			{
				_achievementCompleted += value;
				ResetListeners();
			}
			remove
			{
				_achievementCompleted -= value;
			}
		}

		/// <summary>
		/// Called once the player is the local one: progress so far goes to the platform's service
		/// (null when the platform has none), and the achievements start listening.
		/// </summary>
		public void AddRemoteAchievements(RemoteAchievements remote)
		{
			if (remote != null)
			{
				remoteAchievements.Add(remote);
				foreach (Achievement achievement in _achievements)
				{
					if (achievement.achievementValue > 0)
					{
						remote.ReportProgress(achievement);
					}
				}
			}

			ResetListeners();
		}

		/// <summary>
		/// Unfinished achievements listen again; finished ones stay quiet.
		/// </summary>
		public void ResetListeners()
		{
			foreach (Achievement achievement in _achievements)
			{
				achievement.ResetListeners();
			}
		}

		public void ReportProgress(Achievement achievement)
		{
			foreach (RemoteAchievements remote in remoteAchievements)
			{
				remote.ReportProgress(achievement);
			}
		}

		public void OnAchievementCompleted(Achievement achievement)
		{
			_achievementCompleted.Fire(achievement.description);
		}

		/// <summary>
		/// Called when the player is replaced: the achievements stop listening.
		/// </summary>
		public void Destroy()
		{
			foreach (Achievement achievement in _achievements)
			{
				achievement.RemoveListeners();
			}
		}

		/// <summary>
		/// Layout is header, count, then the description id and progress of each achievement.
		/// </summary>
		public void WriteSaveData(UtilBinaryWriter writer)
		{
			SerializerUtils.WriteDummySerializerHeader(writer);

			writer.Write(_achievements.Count);
			foreach (Achievement achievement in _achievements)
			{
				BinarySaveUtils.WriteDescription(achievement.description, writer);
				achievement.WriteSaveData(writer);
			}
		}

		/// <summary>
		/// Each saved progress goes to the achievement of the same description; an id whose
		/// description no longer exists makes this throw, which the save reader counts as a failed
		/// load.
		/// </summary>
		public void ReadSaveData(UtilBinaryReader reader)
		{
			SerializerUtils.ReadDummySerializerHeader(reader);

			int achievementCount = reader.ReadInt32();
			for (int i = 0; i < achievementCount; i++)
			{
				Description achievementDescription = BinarySaveUtils.ReadDescription(reader);
				FindAchievement(achievementDescription.id).ReadSaveData(reader);
			}
		}

		private Achievement FindAchievement(int achievementDescriptionId)
		{
			foreach (Achievement achievement in _achievements)
			{
				if (achievement.description.id == achievementDescriptionId)
				{
					return achievement;
				}
			}
			return null;
		}
	}
}
