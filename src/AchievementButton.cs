/*
 * Switches between the penguin selection menu and the achievement menu. With back set, it runs the
 * base back action and reactivates penguin selection. Otherwise it logs an event, hides penguin
 * selection and opens the achievement menu.
 */
using UnityEngine;
using Utils;

public class AchievementButton : MenuBackButton
{
	public  bool back;
	public void OnClick()
	{
		// Taps made with more than one finger are ignored.
		if(Input.touchCount>1){
			return;
		}
		if (back)
		{
			base.OnClick();
            Menus.instance.penguinSelectionMenu.menuBase.Activate();//激活前一级页面
		}
		else
		{
			
			AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_ACHIEVEMENT_BUTTON);
			
			if (Menus.instance.AchievementMenu != null)
			{
				Menus.instance.penguinSelectionMenu.menuBase.Deactivate();
				MenuBase prevMenu = null;
				if(uiController!=null)
				{
					prevMenu = uiController.GetActiveMenu();
				}
			
				if (menuBase != null)
				{
					// The menu that was active before the switch becomes the one to return to.
					Menus.instance.AchievementMenu.Activate(prevMenu,false,false);
				}
			}		

        }
    }
    private void Update()
    {
    }
}
