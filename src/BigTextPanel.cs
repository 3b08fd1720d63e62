/*
 * Shows a label for a set time. ShowText activates the panel, sets the text and restarts the
 * countdown. The countdown pops the panel from zero to its Awake scale and, when time runs out,
 * clears the text and hides the panel.
 */
using UnityEngine;
using System.Collections;

public class BigTextPanel : MonoBehaviour {
	public UILabel label;
	
	private Vector3 defaultScale;
	
	private void Awake() {
		defaultScale = gameObject.transform.localScale;
	}
	
	public void ShowText(string text, float duration) {
		gameObject.SetActive(true);
		label.text = text;
		// Stopping the old countdown lets a second call restart the full duration instead of
		// hiding early.
		StopAllCoroutines();
		StartCoroutine(CountDown(duration));
	}
	
	private IEnumerator CountDown(float duration) {
		
		gameObject.transform.localScale = Vector3.zero;
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", defaultScale, "time", 2.0f, "ignoretimescale", true, "easetype", iTween.EaseType.easeOutElastic));
		float endTime = Time.realtimeSinceStartup + duration;
		while (Time.realtimeSinceStartup < endTime) {
			yield return null;
		}
		iTween.Stop(gameObject);
		label.text = string.Empty;
		gameObject.SetActive(false);
	}
}
