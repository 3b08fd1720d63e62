using UnityEngine;

/// <summary>
/// Represents a menu element that shows a Tapjoy offerwall
/// </summary>
public class TapjoyOfferwallButton : MenuElement {

	void Start () {
		// Disable this element if tapjoy is not supported
		if (!Tapjoy.IsSupported()) {
			// Hides the button for the rest of its life because the check only runs in Start.
			gameObject.SetActive(false);
		}
	}

	void OnClick () {
		Tapjoy.ShowOffers();
	}
}
