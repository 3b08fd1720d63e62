using UnityEngine;

/// <summary>
/// Shows a number on the UILabel of its object; a changed number can count up or down to the new
/// one.
/// </summary>
public class ValueLabel : MonoBehaviour {
	/// <summary>
	/// Seconds an animated change takes.
	/// </summary>
	private const float ANIMATION_TIME = 1f;

	private UILabel label;
	private int value;
	private float fromValue;
	private float shownValue;
	private float animationTime = ANIMATION_TIME;

	public void SetValue(int value, bool animate) {
		if (label == null) {
			label = GetComponent<UILabel>();
		}
		this.value = value;
		if (animate) {
			// Counts on from the number shown now.
			fromValue = shownValue;
			animationTime = 0f;
		} else {
			shownValue = value;
			animationTime = ANIMATION_TIME;
		}
		Refresh();
	}

	private void Update() {
		if (animationTime < ANIMATION_TIME) {
			animationTime += Time.deltaTime;
			shownValue = Mathf.Lerp(fromValue, value, animationTime / ANIMATION_TIME);
			Refresh();
		}
	}

	private void Refresh() {
		label.text = Mathf.RoundToInt(shownValue).ToString();
	}
}
