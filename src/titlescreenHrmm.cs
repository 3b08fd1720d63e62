/*
 * Shows titleScreen_hrmm only for the MM package type, checked each time the object is enabled.
 */
using UnityEngine;

public class titlescreenHrmm : MonoBehaviour 
{
	public GameObject titleScreen_hrmm;
	void OnEnable()
	{
		if (AlvaraHelper.packageType.Equals (AlvaraConstants.PACKAGETYPE_MM)) {
			titleScreen_hrmm.SetActive (true);
		} else {
			titleScreen_hrmm.SetActive (false);
		}
	}
}
