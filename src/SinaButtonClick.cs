/*
 * On click, waits a tenth of a second, then captures the screen and opens the share menu.
 */
using UnityEngine;
using System.Collections;

public class SinaButtonClick : MonoBehaviour
{
	public void OnClick()
	{
		StartCoroutine (share());
	}

	private IEnumerator share()
	{
		yield return new WaitForSeconds (.1f);
		AlvaraHelper.CaptureScreen ();
		AlvaraHelper.ShowShareMenu ();
	}
}
