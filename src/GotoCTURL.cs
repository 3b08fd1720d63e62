/*
 * Sets a fixed url in Awake, and on enable shows CTbutton only when the package type equals the CT
 * package type.
 */
using UnityEngine;
using System;

public class GotoCTURL : GotoURLButton 
{
	public GameObject CTbutton;
	private void Awake()
    {
        url = "http://www.play.cn";
    }
	
	private void OnEnable()
	{
		if(AlvaraHelper.packageType.Equals(AlvaraConstants.PACKAGETYPE_CT))
		{
			CTbutton.SetActive(true);
		}else
		{
			CTbutton.SetActive(false);
		}
	}
}
