/*
 * Panel for freeze mode taps. Show binds a FreezeMode and activates the panel. Each press calls
 * the mode's OnTapped and refreshes the tap count label, and disabling the panel clears the
 * binding.
 */
using UnityEngine;
using System.Collections;

public class IceBlockTapPanel : MonoBehaviour {

	public UILabel countLabel;
	
	private FreezeMode freezeMode = null;
	
	private void OnDisable() {
		freezeMode = null;
	}
	
	public void Show(FreezeMode freezeMode) {
		this.freezeMode = freezeMode;
		gameObject.SetActive(true);
	}
	
	public void Hide() {
		StartCoroutine(StartHiding());
	}
	
	private IEnumerator StartHiding() {
		yield return null;
		gameObject.SetActive(false);
	}
	
	public void RefreshCount() {
		if (freezeMode != null) {
			countLabel.text = freezeMode.tapCount.ToString();
		}
	}
	
	void OnPress(bool isDown) {
		if (isDown) {
			freezeMode.OnTapped();
			RefreshCount();
		}
	}
}
