/*
 * Submits the current game score to its leaderboard whenever the game-over event fires. It
 * subscribes on awake and unsubscribes on destroy.
 */
using UnityEngine;
using Achievements;

public class DistanceLeaderboardScoreSubmitter : LeaderboardScoreSubmitter
{    
    void Awake()
    {
		GameEventManager.instance.GameOverEvent += OnGameOverEvent;
    }

    void OnDestroy()
    {
	    // The event manager may already be gone when this object is torn down.
	    if( GameEventManager.instance != null )
	    {
		    GameEventManager.instance.GameOverEvent -= OnGameOverEvent;
	    }
    }
	
    void OnGameOverEvent()
    {
        SubmitScore();
    }
	
    protected override float GetCurrentScore()
    {
        return MainGame.instance.score;  
    }
}
