/*
 * Shows the ct object for the CT package type and the common object for every other type. The
 * check runs once in Start, so a later change to packageType is not reflected.
 */
using UnityEngine;

public class packageCancelButton : MonoBehaviour 
{

	public GameObject ct;
	public GameObject common;
	// Use this for initialization
	void Start () 
	{
		if (AlvaraHelper.packageType == AlvaraConstants.PACKAGETYPE_CT) 
		{
			ct.SetActive(true);
			common.SetActive(false);
		}
		else 
		{
			ct.SetActive(false);
			common.SetActive(true);
		}
	}
}
