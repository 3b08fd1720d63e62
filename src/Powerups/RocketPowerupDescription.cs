/*
 * Describes a temporary rocket powerup read from XML, with a flight distance (default 0) and a
 * part name (default null). It adds or finds the RocketPowerup component, and if the player
 * already flies an enabled rocket it lengthens that flight.
 */
using System.Xml.Linq;
using UnityEngine;

namespace Powerups {
	public class RocketPowerupDescription : PowerupDescription {
		public float defaultDistance;
		public string rocketPartName;

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			defaultDistance = ParseFloatXmlAttribute(element, "defaultDistance", 0.0f);
			rocketPartName = ParseStringXmlAttribute(element, "rocketPartName", null);
		}

		public override bool IsPermanent() {
			return false;
		}

		public override ActivePowerup AddActivePowerupComponent(GameObject gameObject) {
			return gameObject.AddComponent<RocketPowerup>();
		}

		public override ActivePowerup GetActivePowerupComponent(GameObject gameObject) {
			return gameObject.GetComponent<RocketPowerup>();
		}

		/// <summary>
		/// Succeeds only if the player has an enabled RocketPowerup: a remaining 40 plus
		/// defaultDistance 100 becomes 140. Otherwise it returns false and changes nothing.
		/// </summary>
		public override bool TryToApplyPowerup(MonsterController playerController) {
			RocketPowerup rocketPowerup = playerController.GetComponent<RocketPowerup>();
			if (rocketPowerup != null && rocketPowerup.enabled) {
				rocketPowerup.flyDistance += defaultDistance;
				return true;
			}
			return false;
		}
	}
}
