/*
 * On click, opens the send-requests menu for any gift, with this menu as the one to return to.
 */
using UnityEngine;

public class AskForGiftsButton : MenuElement
{

	public AskForGiftsButton() {}
		
    private void OnClick()
	{
		Menus.instance.sendRequestsMenu.Show(ItemMiscIDs.ANY_GIFT, menuBase);
	}
}
