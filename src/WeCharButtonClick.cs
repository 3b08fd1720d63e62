using UnityEngine;
using System.Collections;

/// <summary>
/// On click, waits a tenth of a second, then picks a random share caption, captures the screen and
/// shares to WeChat friends.
/// </summary>
public class WeCharButtonClick : MonoBehaviour
{
	public void OnClick()
	{
		StartCoroutine (share());
	}
	
	private IEnumerator share()
	{
		yield return new WaitForSeconds(.1f);
		System.Random random = new System.Random();  
		// Next(1, 5) returns 1 to 4, so the caption key ends in 1, 2, 3 or 4.
		int captionIndex = random.Next(1,5);  
		AlvaraHelper.ShareContent = Utils.LocalizationUtils.Get("ShareToFriendsNewScore"+captionIndex);
		AlvaraHelper.CaptureScreen ();
		AlvaraHelper.U3dShareToFriendsWeiXin ();
	}
}
