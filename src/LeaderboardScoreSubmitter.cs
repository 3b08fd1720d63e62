using UnityEngine;

/* Attached on the quest component - reports a score.
 */
public abstract class LeaderboardScoreSubmitter : MonoBehaviour
{
    public LeaderboardDescription leaderboardDescription;

    protected abstract float GetCurrentScore();

    protected void SubmitScore()
    {
        // Reports whatever GetCurrentScore returns at call time, against the assigned leaderboard.
        MainController.instance.socialPlatformManager.ReportScore(GetCurrentScore(), leaderboardDescription);
    }
}
