using UnityEngine;

/// <summary>
/// A progress bar: the filled sprite shows progress from 0 (empty) to 1 (full).
/// </summary>
public class LoadingBar : MonoBehaviour {
	/// <summary>
	/// How much of the bar an eased change moves each second.
	/// </summary>
	private const float EASE_SPEED = 1f;

	public UISprite fillSprite;

	private float progress;
	private bool easing = false;

	public void SetProgress(float progress) {
		SetProgress(progress, false);
	}

	/// <summary>
	/// With ease the bar moves to the new progress over the next frames instead of at once.
	/// </summary>
	public void SetProgress(float progress, bool ease) {
		this.progress = progress;
		easing = ease;
		if (!ease) {
			fillSprite.fillAmount = progress;
		}
	}

	private void Update() {
		if (easing) {
			float step = EASE_SPEED * Time.deltaTime;
			if (fillSprite.fillAmount < progress) {
				fillSprite.fillAmount = Mathf.Min(fillSprite.fillAmount + step, progress);
			} else {
				fillSprite.fillAmount = Mathf.Max(fillSprite.fillAmount - step, progress);
			}
			easing = fillSprite.fillAmount != progress;
		}
	}
}
