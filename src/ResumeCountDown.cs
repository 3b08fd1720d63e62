using UnityEngine;

/// <summary>
/// On the panel MainGame shows to resume a paused run: counts down, then hides itself and
/// unpauses the run.  It counts in real time, as game time stands still while paused.
/// </summary>
public class ResumeCountDown : MonoBehaviour {
	public UILabel countDownLabel;

	/// <summary>
	/// Seconds counted down.
	/// </summary>
	public int countDownSeconds = 3;

	private float startTime;

	private void OnEnable() {
		Restart();
	}

	/// <summary>
	/// Counts down from the start again.
	/// </summary>
	public void Restart() {
		startTime = Time.realtimeSinceStartup;
		Refresh();
	}

	private void Update() {
		if (Time.realtimeSinceStartup - startTime >= countDownSeconds) {
			gameObject.SetActive(false);
			MainGame.instance.gamePaused = false;
		} else {
			Refresh();
		}
	}

	/// <summary>
	/// Shows the whole seconds left, rounded up: 3, 2, 1.
	/// </summary>
	private void Refresh() {
		float secondsLeft = countDownSeconds - (Time.realtimeSinceStartup - startTime);
		countDownLabel.text = ((int)System.Math.Ceiling(secondsLeft)).ToString();
	}
}
