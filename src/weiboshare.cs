/*
 * Sends the current share content and screenshot to the WeiBo share and closes the share menu. It
 * then fires one share event picked by the first flag that is set: gameover, buyRoles, then
 * buyHelper or helperLevelUp, which both fire the same event.
 */
using UnityEngine;
using Utils;

public class weiboshare : MonoBehaviour
{
	public bool gameover;
	public bool buyRoles;
	public bool buyHelper;
	public bool helperLevelUp;
    void OnClick()
    {
        AlvaraHelper.U3dShareToFriendsWeiBo();

		if(gameover)
		{
			GameEventManager.instance.NotifyGameoverShare();
		}
		else if(buyRoles)
		{
			GameEventManager.instance.NotifyUnlockRoleShare();
		}
		else if(buyHelper)
		{
			GameEventManager.instance.NotifyGetHelperShare();
		}
		else if(helperLevelUp)
		{
			GameEventManager.instance.NotifyGetHelperShare();
		}
    }
}
