/*
 * Opens the game notice when the device has network access. Without it, a no-network confirmation
 * is shown and the answer is ignored.
 */
using UnityEngine;
using Utils;

public class GameNoticeButton : MonoBehaviour
{

    void OnClick()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Menus.instance.purchaseConfirmMenu.Show(LocalizationUtils.Get("NoNetWorkConfirmation"), OnConfirm);
        }
        else
        {
            AlvaraHelper.U3dGameNotice();
        }
    }

    void OnConfirm(bool confirmed)
    {
    }
}
