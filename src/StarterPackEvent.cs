/*
 * Reports a starter pack popup button press as one of four game events, chosen by whether the
 * popup is at the start position and by whether this is the pay button.
 */
using UnityEngine;

public class StarterPackEvent : MonoBehaviour
{
    /// <summary>
    /// Set per button: true on the pay button, false on the close button.
    /// </summary>
    public bool pay = false;

    void Start ()
    {
	}
	
	void Update ()
    {
	}

    void OnClick()
    {
		// Any position other than the start counts as end of game.
		if (Menus.instance.starterPackPopup.popupPos == StarterPackPopupPos.SPPP_START)
		{
			if (pay)
			{
                GameEventManager.instance.NotifyPopPayBeforeGame();
                // Pay presses also record the pay position in AlvaraHelper.
                AlvaraHelper.payPosition = AlvaraConstants.EVENT_PAY_POSITION_POP_START;
			}
			else
			{
				GameEventManager.instance.NotifyPopCloseBeforeGame();
			}
		}
		else
		{
			if (pay)
			{
                GameEventManager.instance.NotifyPopPayEndGame();
                AlvaraHelper.payPosition = AlvaraConstants.EVENT_PAY_POSITION_POP_END;
			}
			else
			{
				GameEventManager.instance.NotifyPopCloseEndGame();
			}
		}
    }
}
