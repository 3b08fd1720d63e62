/*
 * A menu element with a parameterless Show method.
 */
using UnityEngine;

public class JinQiHuoDongPopup : MenuElement
{
    public void Show()
    {
        if (MainController.instance != null)
        {
           
        }
    }
}
