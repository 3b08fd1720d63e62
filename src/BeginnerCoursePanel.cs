/*
 * Turns on the screen fade each time the panel is enabled and places its button according to
 * whether the support character menu is active.
 */
using UnityEngine;

public class BeginnerCoursePanel: MonoBehaviour
{

    public GameObject button_top;
    public GameObject button_right;
    public GameObject screenfade;

    void OnEnable()
    {
        screenfade.SetActive(true);
        refreshButtons();
    }

    /// <summary>
    /// Exactly one of the two buttons stays active after each call.
    /// </summary>
    public void refreshButtons()
    {
        if (Menus.instance.supportCharacterMenu.menuBase.IsActive())
        {
            button_top.SetActive(true);
            button_right.SetActive(false);
        }
        else
        {
            button_top.SetActive(false);
            button_right.SetActive(true);
        }
    }    
}
