/*
 * Shop entry that shows lastForeverLabel only for non-consumable products.
 */
using UnityEngine;
using Utils;

public class IAPItemEntry : IAPShopEntry {

	public UILabel lastForeverLabel;

	public override void RefreshItemSpecificUI()
	{
		if (lastForeverLabel != null) {
			lastForeverLabel.gameObject.SetActive (!iapDescription.consumable);
		}
	}
}
