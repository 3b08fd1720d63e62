/*
 * Switches from the high score panel to the game over panel.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour 
{
	public void OnClick()
	{
		MainGame.instance.gameOverPanel.SetActive(true);
		MainGame.instance.gameHighScoreShowPanel.SetActive(false);
	}
}
