/*
 * Claims the inbox gifts on click, passing andSend along, then closes this menu.
 */
using UnityEngine;

public class AcceptAllButton : MenuElement
{
    public InboxPanel inboxPanel;
    public bool andSend;

	public AcceptAllButton() {}
        
    void OnClick()
    {
        inboxPanel.ClaimGifts(andSend);
        menuBase.Deactivate();
    }
}
