/*
 * Each frame, hides the assigned camera object while the background fade panel or the support
 * character menu is showing, and shows it otherwise.
 */
using UnityEngine;

public class AchievementCamera : MonoBehaviour
{

    public GameObject carmera;

    void Update()
    {
        if (UIController.instance.bgFadePanel.gameObject.activeSelf || Menus.instance.supportCharacterMenu.gameObject.activeSelf)
        {
            // SetActive is called only when the state has to change.
            if (carmera.activeSelf)
            {
                carmera.SetActive(false);
            }
        }
        else
        {
            if (!carmera.activeSelf)
            {
                carmera.SetActive(true);
            }
        }
    }
}
