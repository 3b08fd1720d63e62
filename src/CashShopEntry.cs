/*
 * Fills a cash pack entry in the coin shop with the pack amount, an optional description panel,
 * discount details and a double-bonus badge. RefreshItemSpecificUI does the work each time the
 * base entry refreshes, reading the entry's iapDescription. While the bonus is pending,
 * setCashDouble subscribes DisableCashDouble to the coin shop menu's CashRefreshUI event. That
 * handler or OnDestroy removes it again, so the entry and the menu share that subscription.
 */
using UnityEngine;
using Utils;

public class CashShopEntry : IAPShopEntry
{
	public UILabel originalCashLabel;
	public UILabel[] extraDescriptionLabels;
	public UILabel expiryTimeLabel;
    public UILabel nameLabel;
    public GameObject descriptionPanel;
    public GameObject CashDouble;
    
	/// <summary>
	/// Reads only the first item of the pack. If that item is not a CashPackDescription the cast
	/// yields null and the amount lookup fails.
	/// </summary>
	public CashPackDescription cashPackDescription
	{
		get
		{
			return iapDescription.itemDescriptions[0] as CashPackDescription;
		}
	}
    /// <summary>
    /// The undiscounted pack, used to show the original amount beside the discounted one.
    /// </summary>
    public CashPackDescription defaultCashPackDescription
    {
        get
        {
            return iapDescription.defaultItemDescription[0] as CashPackDescription;
        }
    }


    /// <summary>
    /// Unsubscribes so the coin shop menu stops calling into this destroyed entry. Menus.instance
    /// is checked because it may already be gone during teardown.
    /// </summary>
    private void OnDestroy()
    {
        if (Menus.instance != null)
        {
            Menus.instance.coinShopMenu.CashRefreshUI -= DisableCashDouble;
        }
    }

	public override void RefreshItemSpecificUI()
	{
        setCashDouble();
        
		nameLabel.text = cashPackDescription.GetAmount().ToString();

        if (descriptionPanel != null)
        {
            descriptionPanel.SetActive(iapDescription.description != null);
        }
        

        if (iapDescription.isDiscounted)
        {
            IAPDiscountDescription discount = iapDescription.iapDiscountDescription;

            if (originalCashLabel != null)
            {
                originalCashLabel.text = defaultCashPackDescription.GetAmount().ToString();
            }

            if (extraDescriptionLabels != null)
            {
                // Labels pair with discount descriptions by index, and surplus labels are hidden.
                // With three labels and two descriptions, labels 0 and 1 show text and label 2 is
                // turned off.
                for (int i = 0; i < extraDescriptionLabels.Length; i++)
                {
                    UILabel label = extraDescriptionLabels[i];
                    if (i < discount.descriptions.Length)
                    {
                        label.gameObject.SetActive(true);
                        label.text = discount.descriptions[i];
                    }
                    else
                    {
                        label.gameObject.SetActive(false);
                    }
                }
            }

            if (expiryTimeLabel != null)
            {
                // The replacement for "time" must be set before the lookup, since the localized
                // text is built at the Get call.
                LocalizationUtils.SetTempReplacementText(
                    "time", 
                    TimeUtils.GetTimeStringInDaysOrHoursOrMinutes(
                    discount.GetTimeToExpire(DateTimeManager.instance.Now),
                        TimeUnitStringFormat.Short));
                expiryTimeLabel.text = LocalizationUtils.Get("ExpiresInTime");
            }
        }
	}

    /// <summary>
    /// 转盘双倍功能，单次购买
    /// </summary>
    private void setCashDouble()
    {
        // The badge shows only when the double flag is on, the SKU is one of the five listed packs
        // and the per-SKU pref (SKU plus "2") is still false. Every other case hides it.
        if (MainController.instance.DoubleCrash)
        {
            if (iapDescription.skuId == AlvaraConstants.PAY_SUPER_BOXFUL_DIAMOND || iapDescription.skuId == AlvaraConstants.PAY_BOXFUL_DIAMOND
                || iapDescription.skuId == AlvaraConstants.PAY_LARGE_BAG_DIAMOND || iapDescription.skuId == AlvaraConstants.PAY_SMALL_BAG_DIAMOND
                || iapDescription.skuId == AlvaraConstants.PAY_LITTLE_DIAMOND)
            {
                if (!Prefs.GetBool(iapDescription.skuId + "2",false))
                {
                    // The handler is added once while the bonus is pending. It removes itself in
                    // DisableCashDouble when its own SKU is reported.
                    Menus.instance.coinShopMenu.CashRefreshUI -= DisableCashDouble;
                    Menus.instance.coinShopMenu.CashRefreshUI += DisableCashDouble;
                    CashDouble.SetActive(true);
                    
                }
                else
                {
                    CashDouble.SetActive(false);
                }
            }
            else
            {
                CashDouble.SetActive(false);
            }

        }
        else
        {
            CashDouble.SetActive(false);
        }
    }

    /// <summary>
    /// Every subscribed entry receives the event, so the SKU check leaves other entries' badges
    /// alone. CashDouble is checked because the handler can outlive the badge object.
    /// </summary>
    private void DisableCashDouble(string skuId)
    {
        if (iapDescription.skuId == skuId)
        {
            Menus.instance.coinShopMenu.CashRefreshUI -= DisableCashDouble;
            if (CashDouble != null)
            {
                CashDouble.SetActive(false);
            }
        }
    }
}
