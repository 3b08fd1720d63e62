using UnityEngine;

public class CloseBeginnerPanel : MonoBehaviour
{
    void OnClick()
    {
        if(Menus.instance!=null && Menus.instance.beginPanel!=null)
        {
            Transform frameTrans;
            // FindChild returns null when no "ScreenFade" child exists, and then the next line
            // throws.
            frameTrans = Menus.instance.beginPanel.gameObject.transform.FindChild("ScreenFade");
            frameTrans.gameObject.SetActive(false);
        }
    }
}
