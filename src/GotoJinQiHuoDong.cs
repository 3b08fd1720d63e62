/*
 * On click, if Menus.instance.xingyunLunPanpopup exists, records the EVENT_LUCKY_BUTTON statistic
 * and activates that popup's menu. The currently active menu is passed as its previous menu when a
 * uiController is present. Activation is skipped when this element's menuBase is null.
 */
using UnityEngine;

public class GotoJinQiHuoDong : MenuElement {

    public bool hideCurrentMenu = false;
    
    private int freeCJ = 0;
    private TweenScale tweenScale;

    void Start()
    {
    }
    
    public void OnClick()
    {
        if (Menus.instance.xingyunLunPanpopup != null)
        {            
            AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_LUCKY_BUTTON);

            MenuBase oldActiveMenu = null;
            if (uiController != null)
            {
                oldActiveMenu = uiController.GetActiveMenu();
            }           

            if (menuBase != null)
            {
                Menus.instance.xingyunLunPanpopup.menuBase.Activate(oldActiveMenu, false, false);
            }

            // Destroys tweenScale, which is never assigned in this class.
            Destroy( tweenScale );
        }
    }
}
