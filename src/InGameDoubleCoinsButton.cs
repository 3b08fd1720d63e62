/*
 * In-run button that offers the coin doubler. On enable it hides itself while the tutorial
 * preference is set; that preference defaults to true, so the button stays hidden until the flag
 * is stored as false. It also hides when the player already owns a doubler. A click loads the
 * doubler's IAP description into the attached IAPItemEntry.
 */
using UnityEngine;
using System.Collections;

public class InGameDoubleCoinsButton : MonoBehaviour {
	
	private void OnEnable() {
		bool isTutorial = Prefs.GetBool("tutorial", true);
		if(isTutorial){
			gameObject.SetActive(false);
			return;
		}
		bool hasDoubler = MainController.instance.localPlayer.FindItem((int)ConsumableItemIDs.COIN_DOUBLER) != null;
		if (hasDoubler) {
			gameObject.SetActive(false);
		}
		else {
			gameObject.SetActive(true);
		}
	}
	
	public void OnClick() {
		IAPDescription coinDoublerIAPDescription = IAPManager.purchaseManager.FindIAPDescriptionWithRewardItem((int)ConsumableItemIDs.COIN_DOUBLER);
		IAPItemEntry iapItemEntry = GetComponent<IAPItemEntry>();
		iapItemEntry.SetIAP (coinDoublerIAPDescription);
	}	

	private IEnumerator BuyDouble() {
		IAPDescription coinDoublerIAPDescription = IAPManager.purchaseManager.FindIAPDescriptionWithRewardItem((int)ConsumableItemIDs.COIN_DOUBLER);
		IAPItemEntry iapItemEntry = GetComponent<IAPItemEntry>();
		iapItemEntry.SetIAP(coinDoublerIAPDescription);
		gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);
	}
}
