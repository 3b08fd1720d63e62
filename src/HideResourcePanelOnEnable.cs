/*
 * Hides the resource panel while enabled and restores its earlier visibility on disable.
 */
using UnityEngine;

public class HideResourcePanelOnEnable : MenuElement
{
    private bool prevActive;

	void OnEnable()
	{
        prevActive = Menus.instance.resourcePanel.activeSelf;
        Menus.instance.resourcePanel.SetActive(false);
    }
	
	void OnDisable()
    {
        Menus.instance.resourcePanel.SetActive(prevActive);
    }
}
