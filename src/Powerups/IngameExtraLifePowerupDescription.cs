using UnityEngine;

namespace Powerups {
	/// <summary>
	/// The extra life bought (or watched for) when the penguin dies in a run. It never runs as an
	/// active power-up: MainGame uses the item up to continue the run.
	/// </summary>
	public class IngameExtraLifePowerupDescription : PowerupDescription {
		public override ActivePowerup AddActivePowerupComponent(GameObject gameObject) {
			return null;
		}
		
		public override ActivePowerup GetActivePowerupComponent(GameObject gameObject) {
			return null;
		}
	}
}
