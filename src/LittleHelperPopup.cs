/*
 * On enable, passes the IAPPromoPopup on this object the helper purchase description chosen by
 * current. LHN_1 takes the first entry of the purchase manager's list, and LHN_125 takes the
 * second.
 */
using UnityEngine;

public class LittleHelperPopup : MenuElement
{
    public LittleHelperNumber current;
	/// <summary>
	/// If the list is too short, or current is neither value, the previously cached description is
	/// returned. That is null before any match.
	/// </summary>
	public IAPLittleHelperDescription littleHelperDescription
    {
	    get
	    {
		    if( current == LittleHelperNumber.LHN_1 )
		    {
			    if( IAPManager.purchaseManager.iaplittleHelperDescriptions.Count > 0 )
			    {
				    _littleHelperDescription = IAPManager.purchaseManager.iaplittleHelperDescriptions[0];
			    }
		    }
            else if (current == LittleHelperNumber.LHN_125)
		    {
			    if( IAPManager.purchaseManager.iaplittleHelperDescriptions.Count > 1 )
			    {
				    _littleHelperDescription = IAPManager.purchaseManager.iaplittleHelperDescriptions[1];
			    }
		    }

            return _littleHelperDescription;
	    }
    }

    private IAPLittleHelperDescription _littleHelperDescription;
	void OnEnable()
	{
        IAPPromoPopup iapPromoPopup = GetComponent<IAPPromoPopup>();
        iapPromoPopup.SetIAPDescription(littleHelperDescription);
	}

	void OnDisable()
	{
	}
}
