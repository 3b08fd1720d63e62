/*
 * Plays its animation once, when the run's score passes the saved high score, then disables
 * itself; it never fires while the saved score is 0.
 */
using UnityEngine;

/// <summary>
/// 破纪录时分数字拉伸显示类
/// </summary>
public class HighscoreBanner : MonoBehaviour {
	
	private void Update() {
		float highScore = MainController.instance.localPlayer.highScore;
		if (highScore > 0) {
			float score = MainGame.instance.score;
			if (score > highScore) {
				ShowBanner();
				enabled = false;
			}
		}
	}
	
	public void ShowBanner() {
		animation.Play();
	}
}
