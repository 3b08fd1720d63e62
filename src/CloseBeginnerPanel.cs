/*
 * Clicking hides the ScreenFade child of the beginner panel, and does nothing when the menus or
 * the panel are missing.
 */
using UnityEngine;

public class CloseBeginnerPanel : MonoBehaviour
{
    void OnClick()
    {
        if(Menus.instance!=null && Menus.instance.beginPanel!=null)
        {
            Transform screenFade;
            screenFade = Menus.instance.beginPanel.gameObject.transform.FindChild("ScreenFade");
            screenFade.gameObject.SetActive(false);
        }
    }
}
