/*
 * Same flow as weiboShareMenu, but it sends the content straight to the WeiXin share instead of
 * opening the share menu. On game over the caption and UI capture are set before the share call.
 * Other shares send only after the photo layout panel has been rendered and captured, and they
 * keep the previous ShareContent.
 */
using System;
using UnityEngine;
using System.Collections;
using Utils;
using Assets.Scripts.menu.gameover;

public class weixinShare : MonoBehaviour 
{
	public bool gameover;
	public bool buyRoles;
	public bool buyHelper;
	public bool helperLevelUp;
	void OnClick()
	{
		if (gameover) {
			System.Random random = new System.Random ();
			int captionIndex = random.Next (1, 5);
			AlvaraHelper.ShareContent = LocalizationUtils.Get ("ShareToFriendsNewScore" + captionIndex);
			AlvaraHelper.CaptureScreen ();
			GameEventManager.instance.NotifyGameoverShare ();
			// Must come after CaptureScreen, because the share reads imagePath when it is called.
			AlvaraHelper.U3dShareToFriendsWeiXin ();
		} else {
			StartCoroutine(ShowShareMenu());
			
			if(buyRoles)
			{
				GameEventManager.instance.NotifyUnlockRoleShare();
			}
			else if(buyHelper)
			{
				GameEventManager.instance.NotifyGetHelperShare();
			}
			else if(helperLevelUp)
			{
				GameEventManager.instance.NotifyGetHelperShare();
			}
		}
	}
	private IEnumerator ShowShareMenu(){	
		yield return StartCoroutine(RenderScreenshot());
		AlvaraHelper.U3dShareToFriendsWeiXin ();
	}
	public IEnumerator RenderScreenshot()
	{
		Menus.instance.PhotoLayoutSahrePanel.SetActive (true);
		yield return StartCoroutine(Menus.instance.PhotoLayoutSahrePanel.GetComponent<PhotoLayoutSharePanel> ().LoadScene ());
		yield return new WaitForSeconds (0.1f);
		AlvaraHelper.PhotoLayoutCaptureScreen ();
		Menus.instance.PhotoLayoutSahrePanel.SetActive (false);
	}
}
