/*
 * Show only activates the attached menu base.
 */
using UnityEngine;

public class BuyEnergyMenu : MenuElement
{
	public void Show()
	{
		menuBase.Activate();
	}
}
