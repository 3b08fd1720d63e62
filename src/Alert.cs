using UnityEngine;

/// <summary>
/// The popup that shows what the lucky wheel gave (see choujiangonce and choujiangTenTimes, which
/// fill objContainer with the prize icons and open it).
/// </summary>
public class Alert : MenuElement {
	/// <summary>
	/// Holds the prize icons; it has a UIGrid and a UIAnchor.
	/// </summary>
	public GameObject objContainer;

	/// <summary>
	/// Played when a single spin's prize is shown.
	/// </summary>
	public AudioClip luckySound;

	/// <summary>
	/// Played when the prizes of ten spins are shown.
	/// </summary>
	public AudioClip luckySound2;
}
