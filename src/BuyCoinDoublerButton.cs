/*
 * Offers the coin doubler for purchase only while the local player owns none. On enable it loads
 * the doubler's IAP description into the attached IAPItemEntry; otherwise it hides itself.
 */
using UnityEngine;

public class BuyCoinDoublerButton : MonoBehaviour {

	private void OnEnable() {
		Item.BaseItem coinDoublerItem = MainController.instance.localPlayer.FindItem ((int)ConsumableItemIDs.COIN_DOUBLER);
		if (coinDoublerItem == null) {
			IAPDescription coinDoublerIAPDescription = IAPManager.purchaseManager.FindIAPDescriptionWithRewardItem((int)ConsumableItemIDs.COIN_DOUBLER);
			IAPItemEntry iapItemEntry = GetComponent<IAPItemEntry>();
			iapItemEntry.SetIAP (coinDoublerIAPDescription);
			gameObject.SetActive (true);
		}
		else {
			gameObject.SetActive (false);
		}
	}
}
