using UnityEngine;

/* The popup that shows what the lucky wheel gave (see choujiangonce and choujiangTenTimes, which
 * fill objContainer with the prize icons and open it). */
public class Alert : MenuElement {
	/* Holds the prize icons; it has a UIGrid and a UIAnchor. */
	public GameObject objContainer;

	/* Played when a single spin's prize is shown. */
	public AudioClip luckySound;

	/* Played when the prizes of ten spins are shown. */
	public AudioClip luckySound2;
}
