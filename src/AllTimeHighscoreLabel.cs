using UnityEngine;
using Utils;

/// <summary>
/// Represents the visible part of the all time high score label.
/// </summary>
public class AllTimeHighscoreLabel : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		UILabel label = this.GetComponent<UILabel>();
		// Whole metres, rounded down; for example 152.9 shows "152m".
		label.text = Mathf.FloorToInt(MainController.instance.localPlayer.highScore) + "m";
	}
}
