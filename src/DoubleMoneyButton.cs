using UnityEngine;

public class DoubleMoneyButton : MonoBehaviour {

	void OnEnable () {
        LocalPlayer player = MainController.instance.localPlayer;
        // The button shows only while the player does not own the coin doubler, and is bound to the IAP
        // that rewards it.
        Item.BaseItem item = player.FindItem( (int)ConsumableItemIDs.COIN_DOUBLER );

        if ( item == null )
        {
            IAPDescription coinDoublerIAPDescription = IAPManager.purchaseManager.FindIAPDescriptionWithRewardItem((int)ConsumableItemIDs.COIN_DOUBLER);

            IAPItemEntry iapItemEntry = GetComponent<IAPItemEntry>();
            iapItemEntry.SetIAP( coinDoublerIAPDescription );
            gameObject.SetActive( true );
        }
        else
        {
            gameObject.SetActive( false );
        }
	}
}
