using UnityEngine;

/* The HUD panel of the power-up time left; the game only holds it (MainGame.powerupCountDownPanel). */
public class PowerupCountDownPanel : MonoBehaviour {
}
