/*
 * Ties the shrink powerup to its ShrinkPowerup component, adding one to a game object or fetching
 * the one already there.
 */
using Powerups;
using UnityEngine;

namespace Powerups {
	public class ShrinkPowerupDescription : PowerupDescription {
		public override ActivePowerup AddActivePowerupComponent(GameObject gameObject) {
			return gameObject.AddComponent<ShrinkPowerup>();
		}

		public override ActivePowerup GetActivePowerupComponent(GameObject gameObject) {
			return gameObject.GetComponent<ShrinkPowerup>();
		}
	}
}
