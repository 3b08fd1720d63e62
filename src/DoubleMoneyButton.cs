using UnityEngine;

public class DoubleMoneyButton : MonoBehaviour {

	void OnEnable () {
        LocalPlayer player = MainController.instance.localPlayer;
        // The button shows only while the player does not own item 60015, and is bound to the IAP
        // that rewards it.
        Item.BaseItem item = player.FindItem( 60015 );

        if ( item == null )
        {
            IAPDescription iap = IAPManager.purchaseManager.FindIAPDescriptionWithRewardItem(60015);

            IAPItemEntry ime = GetComponent<IAPItemEntry>();
            ime.SetIAP( iap );
            gameObject.SetActive( true );
        }
        else
        {
            gameObject.SetActive( false );
        }
	}
}
