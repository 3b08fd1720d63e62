/*
 * Shop entry that hides its Diamond object on every price refresh and adds no item-specific UI.
 */
using UnityEngine;
using Utils;

public class IAPLittleHelperEntry : IAPShopEntry {
	public GameObject Diamond;
	public IAPLittleHelperDescription iapLittleHelperDescription{
		// Null when the description is not of that type.
		get{ return iapDescription as IAPLittleHelperDescription;}
	}

	public override void RefreshItemSpecificUI()
	{
	}

	public override void RefreshPrice()
	{
		Diamond.SetActive (false);
		base.RefreshPrice ();
	}
}
