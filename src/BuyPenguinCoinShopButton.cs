/*
 * Looks up the purchase description for a fixed SKU, hands it to the game-over package popup and
 * opens that popup; if no description is found, nothing happens.
 */
using UnityEngine;
public class BuyPenguinCoinShopButton : MenuElement
{
	public void OnClick()
	{	
		IAPDescription desc = IAPManager.instance.FindIapDescriptionBySkuId(AlvaraConstants.PAY_UNLOCK_SUPER_BRADEVIO);
		if(desc != null)
		{
			Menus.instance.GameOverPackagePopup.GameoverPackageButton.CoinIAPDescription = desc;
			Menus.instance.GameOverPackagePopup.menuBase.Activate();
		}
	}
}
