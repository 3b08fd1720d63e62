/*
 * Shows the next friend score ahead of the current run and cycles through them. Each friend is
 * displayed with an 'in' animation, and the marker waits until the run's score reaches that
 * friend's distance high score. It then raises an overtake event, plays 'out' and moves on.
 * Friends plus the local user are sorted by distance high score from lowest up, cached per social
 * platform manager. When no candidate is left, the marker deactivates, which stops its coroutines
 * and clears the current user.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Social;
using System;

public class FriendScoreMarker : MonoBehaviour {
	
	public UILabel nameLabel;
	public UILabel scoreLabel;
	
	public GameUser gameUser = null;
	
	private GameUser[] _sortedFriends = null;
	
	private SocialPlatformManager currentSocialPlatformManager = null;
	
	private PlayerPortrait playerPortrait;
	
	private bool started = false;
	
	private void Awake() {
		playerPortrait = GetComponentInChildren<PlayerPortrait>();
	}
	
	private void Start () {
		started = true;
		// Unity runs OnEnable before Start on the first enable, so Start sets the flag and calls
		// OnEnable itself; later enables start the cycle directly.
		OnEnable();
	}
	
	public GameUser[] sortedFriends {
		get {
			SocialPlatformManager socialPlatformManager = GetSelectedSocialPlatformManager();
			// The cached list is rebuilt whenever the platform manager differs from the one it was
			// built for.
			if (currentSocialPlatformManager != socialPlatformManager) {
				_sortedFriends = null;
			}
			if (_sortedFriends == null) {
				currentSocialPlatformManager = socialPlatformManager;
				List<GameUser> gameUsers = new List<GameUser>(currentSocialPlatformManager.localGameUser.friends);
				gameUsers.Add(currentSocialPlatformManager.localGameUser);
				_sortedFriends = gameUsers.ToArray();
				Array.Sort(_sortedFriends, (GameUser x, GameUser y) => {
					return Utils.ArrayUtils.ComparerLowToHigh(x.GetHighScore((int)RunningLeaderboardIDs.DISTANCE), y.GetHighScore((int)RunningLeaderboardIDs.DISTANCE));
				});
			}
			return _sortedFriends;
		}
	}
	
	private SocialPlatformManager GetSelectedSocialPlatformManager() {
		return MainController.instance.socialPlatformManager;
		
	}
	
	private void OnEnable() {
		if (started) {
			StartCoroutine(SetNextGameUser());
		}
	}
	
	private void OnDisable() {
		StopAllCoroutines();
		gameUser = null;
		if (animation != null) {
			animation.Stop();
		}
	}
	
	private IEnumerator PassCurrentGameUser() {
		if (animation != null) {
			animation.Play("out");
			yield return StartCoroutine(WaitForAnimationToFinish());
		}
		StartCoroutine(SetNextGameUser());
	}
	
	private IEnumerator WaitForAnimationToFinish() {
		//wait until animation has finished
		if (animation != null) {
			while (animation.isPlaying) {
				yield return null;
			}
		}
	}
	
	private IEnumerator SetNextGameUser() {
		gameUser = GetNextValidGameUser(true);
		if (gameUser != null) {
			nameLabel.text = gameUser.name;
			scoreLabel.text = Mathf.FloorToInt(gameUser.GetHighScore((int)RunningLeaderboardIDs.DISTANCE)).ToString();
			playerPortrait.SetGameUser(gameUser);
			if (animation != null) {
				animation.Play("in");
			}
			yield return StartCoroutine(WaitForAnimationToFinish());
			while (MainGame.instance.score < gameUser.GetHighScore((int)RunningLeaderboardIDs.DISTANCE)) {
				yield return new WaitForEndOfFrame();
			}
			GameEventManager.instance.NotifyOvertakeFriendScore(gameUser);
			StartCoroutine(PassCurrentGameUser());
		}
		else {
			gameObject.SetActive(false);
		}
	}
	
	public GameUser GetNextValidGameUser(bool includePlayer) {
		int startIndex = 0;
		if (gameUser != null) {
			// Searching from the current user's index skips users already passed; -1 from IndexOf,
			// for a user no longer in the list, clamps to 0.
			startIndex = Mathf.Max(0, System.Array.IndexOf(sortedFriends, gameUser));
		}
		float score = 0;
		if (MainGame.instance != null) {
			score = MainGame.instance.score;
		}
		for (int i = startIndex; i < sortedFriends.Length; i++) {
			GameUser candidate = sortedFriends[i];
			float highScore = candidate.GetHighScore((int)RunningLeaderboardIDs.DISTANCE);
			// A candidate needs a high score of at least 500 and at least 50 above the current
			// score; e.g. with score 460 a friend at 500 is skipped and one at 510 is chosen.
			if (highScore >= 500 && highScore >= score + 50) {
				// With includePlayer false the local user is never returned.
				if (includePlayer || candidate != currentSocialPlatformManager.localGameUser) {
					return candidate;
				}
			}
		}
		return null;
	}
	
	public bool ShouldBeVisible() {
		// Visible only when the friendmarker preference is on (default false), a candidate exists
		// and the game is not in the tutorial.
		return Prefs.GetBool("friendmarker", false) && GetNextValidGameUser(true) != null && !MainGame.instance.IsInTutorial();
	}
	
	public void UpdateVisibility() {
		gameObject.SetActive(ShouldBeVisible());
	}
}
