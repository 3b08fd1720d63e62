using UnityEngine;

/// <summary>
/// The HUD panel of the power-up time left; the game only holds it (MainGame.powerupCountDownPanel).
/// </summary>
public class PowerupCountDownPanel : MonoBehaviour {
}
