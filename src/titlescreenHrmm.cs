using UnityEngine;

public class titlescreenHrmm : MonoBehaviour 
{
	public GameObject titleScreen_hrmm;
	void OnEnable()
	{
		if (AlvaraHelper.packageType.Equals ("MM")) {
			titleScreen_hrmm.SetActive (true);
		} else {
			titleScreen_hrmm.SetActive (false);
		}
	}
}
