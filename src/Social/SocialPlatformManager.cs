using System;
using System.Collections.Generic;
using EventExtension;

namespace Social
{
	/// <summary>
	/// Base of the social platforms (SocialManager maps the platforms to the subclasses). After
	/// Authenticate succeeds the local user is filled in and the leaderboards and friends are
	/// loaded. Scores go through score reporters; a score not yet reported is kept in the save and
	/// reported once the platform is ready.
	/// </summary>
	public abstract class SocialPlatformManager : Savable
	{
		public List<LeaderboardDescription> leaderboards = new List<LeaderboardDescription>();
		public LocalGameUser localGameUser = new LocalGameUser();
		/// <summary>
		/// The platform's achievements; null when it has none.
		/// </summary>
		public Achievements.RemoteAchievements remoteAchievements;
		public bool isFriendsLoaded;
		/// <summary>
		/// Tells whether the friends were loaded.
		/// </summary>
		public event Action<bool> friendsLoadedEvent;

		private bool authenticated;
		private List<GameScoreReporter> gameScoreReporters = new List<GameScoreReporter>();

		public SocialPlatformManager()
		{
			remoteAchievements = CreateRemoteAchievements();
		}

		/// <summary>
		/// The manager of the platform this device defaults to.
		/// </summary>
		public static SocialPlatformManager CreateDefaultSocialPlatformManager()
		{
			return SocialManager.CreateSocialPlatformManager(null);
		}

		/// <summary>
		/// Whether scores can be reported now.
		/// </summary>
		public virtual bool ready
		{
			get
			{
				return authenticated;
			}
		}

		public void RegisterLeaderboards(List<LeaderboardDescription> leaderboards)
		{
			this.leaderboards.AddRange(leaderboards);
		}

		/// <summary>
		/// Ends in OnAuthenticated.
		/// </summary>
		public abstract void Authenticate();

		/// <summary>
		/// Ends in OnLeaderboardLoaded for each leaderboard.
		/// </summary>
		public abstract void LoadLeaderboards();

		/// <summary>
		/// Ends in OnFriendsLoaded. A platform whose friends come with the leaderboards loads
		/// nothing here.
		/// </summary>
		public virtual void LoadFriends()
		{
		}

		protected abstract Achievements.RemoteAchievements CreateRemoteAchievements();

		/// <summary>
		/// Fills in the local user from the platform after authentication.
		/// </summary>
		protected virtual void PopulateLocalGameUser(LocalGameUser localGameUser)
		{
		}

		/// <summary>
		/// A platform that cannot post scores counts them at once, locally.
		/// </summary>
		protected virtual GameScoreReporter CreateGameScoreReporter(float score, LeaderboardDescription leaderboard)
		{
			return new NullGameScoreReporter(score, leaderboard, this);
		}

		public virtual void ShowAchievementsUI()
		{
		}

		/// <summary>
		/// Shows the first leaderboard.
		/// </summary>
		public void ShowLeaderboardUI()
		{
			ShowLeaderboardUI(leaderboards.Count > 0 ? leaderboards[0] : null);
		}

		public virtual void ShowLeaderboardUI(LeaderboardDescription leaderboard)
		{
		}

		public virtual void ShowOverallUI()
		{
		}

		public virtual bool SupportAchievementsUI()
		{
			return false;
		}

		public virtual bool SupportLeaderboardUI()
		{
			return false;
		}

		public virtual bool SupportOverallUI()
		{
			return false;
		}

		public virtual bool SupportsFixedPointScore()
		{
			return false;
		}

		/// <summary>
		/// The score is reported now when the platform is ready, otherwise once it is.
		/// </summary>
		public void ReportScore(float score, LeaderboardDescription leaderboard)
		{
			GameScoreReporter gameScoreReporter = CreateGameScoreReporter(score, leaderboard);
			gameScoreReporters.Add(gameScoreReporter);
			if (ready)
			{
				gameScoreReporter.Report();
			}
		}

		/// <summary>
		/// A reported score is done with.
		/// </summary>
		public void OnGameScoreReporterSuccess(GameScoreReporter gameScoreReporter)
		{
			gameScoreReporters.Remove(gameScoreReporter);
		}

		protected void OnAuthenticated(bool success)
		{
			authenticated = success;
			if (success)
			{
				PopulateLocalGameUser(localGameUser);
				LoadLeaderboards();
				LoadFriends();
				ReportPendingScores();
			}
		}

		/// <summary>
		/// The platform itself sets the scores it loaded; nothing else waits for a single
		/// leaderboard.
		/// </summary>
		protected void OnLeaderboardLoaded(LeaderboardDescription leaderboard, bool success)
		{
		}

		protected void OnFriendsLoaded(bool success)
		{
			isFriendsLoaded = success;
			friendsLoadedEvent.Fire(success);
		}

		/// <summary>
		/// Saves the scores not yet reported.
		/// </summary>
		public void WriteSaveData(UtilBinaryWriter writer)
		{
			SerializerUtils.WriteDummySerializerHeader(writer);
			writer.Write(gameScoreReporters.Count);
			foreach (GameScoreReporter gameScoreReporter in gameScoreReporters)
			{
				gameScoreReporter.WriteSaveData(writer);
			}
		}

		/// <summary>
		/// Must mirror WriteSaveData. The saved scores replace the pending ones and are reported at
		/// once when the platform is ready.
		/// </summary>
		public void ReadSaveData(UtilBinaryReader reader)
		{
			SerializerUtils.ReadDummySerializerHeader(reader);
			gameScoreReporters.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				GameScoreReporter gameScoreReporter = CreateGameScoreReporter(0f, null);
				gameScoreReporter.ReadSaveData(reader);
				gameScoreReporters.Add(gameScoreReporter);
			}
			if (ready)
			{
				ReportPendingScores();
			}
		}

		/// <summary>
		/// Reporters remove themselves when they succeed, so a copy is walked.
		/// </summary>
		private void ReportPendingScores()
		{
			foreach (GameScoreReporter gameScoreReporter in gameScoreReporters.ToArray())
			{
				if (!gameScoreReporter.inTransit)
				{
					gameScoreReporter.Report();
				}
			}
		}
	}
}
