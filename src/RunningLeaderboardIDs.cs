/// <summary>
/// Ids of the leaderboard descriptions (cast to int).
/// </summary>
public enum RunningLeaderboardIDs
{
	DISTANCE = 80001
}
