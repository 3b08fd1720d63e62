/*
 * Ties the fish frenzy settings read from XML to a FishFrenzyPowerup component; the base
 * CreateActivePowerup reuses the player's existing component and adds one only when none is found.
 */
using System.Xml.Linq;
using UnityEngine;

namespace Powerups {
	/// <summary>
	/// The fish frenzy power-up, which lasts duration seconds.
	/// </summary>
	public class FishFrenzyPowerupDescription : PowerupDescription {
		public float duration;
		
		public override void InitializeFromXml(XElement element) {
			// The base reads the icon and the permanent flag first.
			base.InitializeFromXml(element);
			duration = ParseFloatXmlAttribute(element, "duration", 0.0f);
		}
		
		public override ActivePowerup AddActivePowerupComponent(GameObject gameObject) {
			return gameObject.AddComponent<FishFrenzyPowerup>();
		}
		
		public override ActivePowerup GetActivePowerupComponent(GameObject gameObject) {
			return gameObject.GetComponent<FishFrenzyPowerup>();
		}
	}
}
