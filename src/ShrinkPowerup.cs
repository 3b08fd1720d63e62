/*
 * While active, halves the player's scale and shows the ladybug part. Finish restores the scale
 * recorded in Restart and hides the part again, so Restart must come first.
 */
using Powerups;
using UnityEngine;

public class ShrinkPowerup : ActivePowerup {
	private Vector3 defaultScale;
	public override void Restart() {
		base.Restart();

		defaultScale = playerController.transform.localScale;
		playerController.transform.localScale *= 0.5f;

		PenguinParts.ShowPart(playerController.gameObject, PenguinParts.LADYBUG);
	}

	public override void Finish() {
		base.Finish();

		playerController.transform.localScale = defaultScale;

		PenguinParts.HidePart(playerController.gameObject, PenguinParts.LADYBUG);
	}
}
