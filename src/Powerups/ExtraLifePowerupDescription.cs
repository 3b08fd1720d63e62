using UnityEngine;

namespace Powerups {
	/// <summary>
	/// The extra life booster: kept for the run, it brings the player back once on death.
	/// </summary>
	public class ExtraLifePowerupDescription : PowerupDescription {
		public override ActivePowerup AddActivePowerupComponent(GameObject gameObject) {
			return gameObject.AddComponent<ExtraLifePowerup>();
		}
		
		public override ActivePowerup GetActivePowerupComponent(GameObject gameObject) {
			return gameObject.GetComponent<ExtraLifePowerup>();
		}
	}
}
