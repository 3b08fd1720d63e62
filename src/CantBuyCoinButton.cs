using UnityEngine;
using System.Collections.Generic;

public class CantBuyCoinButton : IAPShopEntry
{
    /// <summary>
    /// sprite of the package
    /// </summary>
    public UISlicedSprite packageSprite;
    public GameObject DoubleSprite;
    private IAPStarterPackDescription iapStartPackDescription;
    private CashPackDescription cashPackDescription;
    /// <summary>
    /// the most fittable package
    /// </summary>
    private IAPDescription coinIAPDescription;

    private void OnClick()
    {
        // With no package found the button has nothing to sell.
        if (coinIAPDescription == null)
        {
            return;
        }
        // The pay position is set before the base click handles the purchase.
        AlvaraHelper.payPosition=AlvaraConstants.EVENT_PAY_POSITION_POP_NO_MONEY;    
        base.OnClick();
    }
    new private void OnEnable()
    {
        DoubleSprite.SetActive(false);
        IAPManager.instance.Reload();
        List<IAPDescription> iapDescriptions = IAPManager.instance.iapDescriptions;
        // The first purchasable, visible item with either SKU wins, so list order decides between
        // them. If none matches, the previous value is kept; with none ever found the button is left unset.
        foreach (IAPDescription item in iapDescriptions)
        {
             if (item.IsAvailableToPurchase() && !item.hideInShop)
             {
                 if (item.skuId == AlvaraConstants.PAY_OVERFLOW_PACKAGE)
                 {
                     coinIAPDescription = item;
                    break;
                }
                 
                 if (item.skuId == AlvaraConstants.PAY_LARGE_BAG_DIAMOND)
                 {
                     coinIAPDescription = item;
                     break;
                 }

             }
        }
        if (coinIAPDescription == null)
        {
            return;
        }

        if (coinIAPDescription.skuId == AlvaraConstants.PAY_OVERFLOW_PACKAGE)
        {
            if (AlvaraHelper.packageType == AlvaraConstants.PACKAGETYPE_CT)
            {
                packageSprite.spriteName = "package_full_ct";
            }
            else
            {
                packageSprite.spriteName = "package_full";
            }
        }
        else
        {
            packageSprite.spriteName = "package_10";
            // The doubled variant is the id with "2" appended. Its badge shows while the SKU+"2"
            // pref is still false.
            IAPDescription doubledIAPDescription = IAPManager.instance.FindIapDescription(coinIAPDescription.id + "2");

            if (doubledIAPDescription != null && !Prefs.GetBool(coinIAPDescription.skuId + "2"))
            {
                
                DoubleSprite.SetActive(true);
            }

        }

        SetIAP(coinIAPDescription);
    }
}
