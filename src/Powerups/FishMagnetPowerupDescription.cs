/*
 * Ties the fish magnet settings read from XML to a FishMagnetPowerup component; the base
 * CreateActivePowerup reuses the player's existing component and adds one only when none is found.
 */
using System.Xml.Linq;
using UnityEngine;

namespace Powerups {
	/// <summary>
	/// The fish magnet power-up, which lasts duration seconds.
	/// </summary>
	public class FishMagnetPowerupDescription : PowerupDescription {
		public float duration;
		
		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			// 0 is passed as the fallback for the duration attribute.
			duration = ParseFloatXmlAttribute(element, "duration", 0.0f);
		}
		
		public override ActivePowerup AddActivePowerupComponent(GameObject gameObject) {
			return gameObject.AddComponent<FishMagnetPowerup>();
		}
		
		public override ActivePowerup GetActivePowerupComponent(GameObject gameObject) {
			return gameObject.GetComponent<FishMagnetPowerup>();
		}
	}
}
