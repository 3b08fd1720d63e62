using UnityEngine;

public class DoubleCashButton : GetCoinsButton
{

    void OnEnable()
    {
        Menus.instance.coinShopMenu.CashRefreshUI += RefreshUI;
        RefreshUI(string.Empty);
    }

    void OnDisable()
    {
        if (Menus.instance != null)
        {
            Menus.instance.coinShopMenu.CashRefreshUI -= RefreshUI;
        }
    }

    public void RefreshUI(string skuId)
    {
        // The button stays until all four diamond packs have been bought, and then it
        // unsubscribes (as it does whenever it is disabled).
        if (!Prefs.GetBool("PAY_BOXFUL_DIAMOND", false) || !Prefs.GetBool("PAY_LARGE_BAG_DIAMOND", false) || !Prefs.GetBool("PAY_SMALL_BAG_DIAMOND", false) || !Prefs.GetBool("PAY_LITTLE_DIAMOND", false))
        {
            gameObject.SetActive(true);
        }
        else 
        {
            Menus.instance.coinShopMenu.CashRefreshUI -= RefreshUI;
            gameObject.SetActive(false);
        }
    }
}
