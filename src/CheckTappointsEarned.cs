/*
 * When the app resumes from pause, waits one second, requests Tapjoy tap points, and then removes
 * this component.
 */
using System.Collections;
using UnityEngine;

public class CheckTappointsEarned : MonoBehaviour
{
	private void OnApplicationPause(bool pause)
	{
		if (!pause)
		{
			StartCoroutine(CheckTappoints());
		}
	}

	private IEnumerator CheckTappoints()
	{
		yield return new WaitForSeconds(1f);
		Tapjoy.GetTapPoints();
		Object.Destroy(this);
	}
}
