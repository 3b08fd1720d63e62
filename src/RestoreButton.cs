/*
 * Deactivates its own game object whenever it is enabled, so the button stays hidden.
 */
using UnityEngine;

public class RestoreButton : MonoBehaviour
{
	void OnEnable()
    {
		this.gameObject.SetActive(false);
    }
    
    void OnClick()
    {
    }
    
    private void ShowNoRestoreItemAlert()
    {
        Menus.instance.infoAlert.Show(Utils.LocalizationUtils.Get("NoRestoreItem"), Utils.LocalizationUtils.Get("OK"));
    }
}
