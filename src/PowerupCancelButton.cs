/*
 * On click, cancels the linked booster button's selection, which refunds the booster if it was
 * bought there.
 */
using UnityEngine;

public class PowerupCancelButton : MonoBehaviour 
{
	public PowerupShopButton powerupShopButton;
	
	public void OnClick()
	{
		powerupShopButton.Cancel();
	}
}
