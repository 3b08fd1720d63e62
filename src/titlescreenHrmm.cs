using UnityEngine;

public class titlescreenHrmm : MonoBehaviour 
{
	public GameObject titleScreen_hrmm;
	void OnEnable()
	{
		if (AlvaraHelper.packgaeType.Equals ("MM")) {
			titleScreen_hrmm.SetActive (true);
		} else {
			titleScreen_hrmm.SetActive (false);
		}
	}
}
