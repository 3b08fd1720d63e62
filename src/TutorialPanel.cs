using UnityEngine;

/// <summary>
/// Shows the text of the tutorial step being played and its icon, a child of the panel named by
/// the step (such as "HandClick1").
/// </summary>
public class TutorialPanel : MonoBehaviour {
	public UILabel textLabel;

	private GameObject currentIcon;

	/// <summary>
	/// A null iconName shows no icon.
	/// </summary>
	public void StartTutorial(string text, string iconName) {
		FinishCurrent();
		gameObject.SetActive(true);
		textLabel.text = text;
		if (iconName != null) {
			Transform icon = transform.FindChild(iconName);
			if (icon != null) {
				currentIcon = icon.gameObject;
				currentIcon.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Clears the step; the panel stays for the next one.
	/// </summary>
	public void FinishCurrent() {
		textLabel.text = string.Empty;
		if (currentIcon != null) {
			currentIcon.SetActive(false);
			currentIcon = null;
		}
	}

	public void FinishAll() {
		FinishCurrent();
		gameObject.SetActive(false);
	}
}
