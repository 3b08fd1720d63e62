/*
 * Opens the coin shop on its gems tab, remembering the active menu to return to. It then fires the
 * game-over shop or plus shop notification, depending on isGamerover. At start, it shows the sale
 * banner if any IAP description is discounted at the current time.
 */
using UnityEngine;

public class GetCoinsButton : MenuElement
{
    public GameObject onSaleBanner;
    public bool isGamerover;
    void Start()
    {
        if (onSaleBanner != null)
        {
            onSaleBanner.SetActive(IsOnSale());
        }
    }

    public void OnClick()
    {
        if (Input.touchCount > 1)
        {
            return;
        }
        MenuBase prevMenu = null;
        if (uiController != null)
        {
            prevMenu = uiController.GetActiveMenu();
        }
        // A menu marked noBackFromNextMenu prevents the shop from opening.
        if (prevMenu == null || !prevMenu.noBackFromNextMenu)
        {
            // When the shop itself is active, no return menu is passed, so the shop never returns
            // to itself.
            if (prevMenu == Menus.instance.coinShopMenu.menuBase)
            {
                prevMenu = null;
            }
            Menus.instance.coinShopMenu.ShowCurrencyTab(ResourceType.Gems, prevMenu);
            if (isGamerover)
            {
                GameEventManager.instance.NotifyGameoverShop();
            }
            else
            {
                GameEventManager.instance.NotifyPlusShop();
            }
        }
    }

    private bool IsOnSale()
    {
        foreach (IAPDescription iapDescription in IAPManager.instance.iapDescriptions)
        {
            // Each description's discount is updated for the current time before it is checked.
            // The loop stops at the first discounted one, so later ones are not updated.
            iapDescription.UpdateItemDiscount(DateTimeManager.instance.Now);
            if (iapDescription.isDiscounted)
            {
                return true;
            }
        }
        return false;
    }
}
