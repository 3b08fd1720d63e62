/*
 * A click moves the selection scene's choice to the penguin on the left.
 */
using UnityEngine;

public class SelectLeftButton : MonoBehaviour {
	
	void OnClick()
	{
		PlayerSelectionScene.instance.SelectPenguinToTheLeft();
	}
}
