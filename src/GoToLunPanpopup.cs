/*
 * Opens the xingyunLunPanpopup menu, passing the currently active menu as the one to return to.
 */
using UnityEngine;

public class GoToLunPanpopup : MenuElement
{
    
    public void OnClick()
    {
       
        if (Menus.instance.xingyunLunPanpopup != null)
        {
            MenuBase prevMenu = null;
            if (uiController != null)
            {
                prevMenu = uiController.GetActiveMenu();
            }
            if (menuBase != null)
            {
                // Rotating by zero on all three axes leaves the LunPan transform as it was.
                Menus.instance.LunPan.transform.Rotate(0, 0, 0);
                Menus.instance.xingyunLunPanpopup.menuBase.Activate(prevMenu, false, false);
            }
        }
    }

}
