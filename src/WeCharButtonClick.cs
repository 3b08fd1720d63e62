using UnityEngine;
using System.Collections;

public class WeCharButtonClick : MonoBehaviour
{
	public void OnClick()
	{
		StartCoroutine (share());
	}
	
	private IEnumerator share()
	{
		yield return new WaitForSeconds(.1f);
		System.Random ra = new System.Random();  
		int n= ra.Next(1,5);  
		AlvaraHelper.ShareContent = Utils.LocalizationUtils.Get("ShareToFriendsNewScore"+n);
		AlvaraHelper.CaptureScreen ();
		AlvaraHelper.U3dShareToFriendsWeiXin ();
	}
}
