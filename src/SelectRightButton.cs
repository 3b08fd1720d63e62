/*
 * A click moves the selection scene's choice to the penguin on the right.
 */
using UnityEngine;

public class SelectRightButton : MonoBehaviour {
	
	void OnClick()
	{
		PlayerSelectionScene.instance.SelectPenguinToTheRight();
	}
}
