using System.Collections;
using UnityEngine;

/// <summary>
/// The phone number part of the submit phone popup.
/// </summary>
public class SubmitPhone : MonoBehaviour {
	/// <summary>
	/// Opens the popup to update the phone number when the channel has switched that on
	/// (MainController.OpenUpdatePhoneNumner), and waits until it is closed.
	/// </summary>
	public IEnumerator OpenUpdatePhoneNumber() {
		if (MainController.instance.OpenUpdatePhoneNumner) {
			Menus.instance.submitPhonePopup.Show();
			yield return StartCoroutine(Menus.instance.submitPhonePopup.menuBase.WaitUntilDeactivated());
		}
	}
}
