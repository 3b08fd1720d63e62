using System.Xml.Linq;
using UnityEngine;

namespace Powerups {
	/// <summary>
	/// The booster that makes falling icicles drop less often: percentLess percent fewer.
	/// </summary>
	public class LessIciclePowerupDescription : PowerupDescription {
		public float percentLess;
		
		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			percentLess = ParseFloatXmlAttribute(element, "percentLess", 0.0f);
		}
		
		public override ActivePowerup AddActivePowerupComponent(GameObject gameObject) {
			return gameObject.AddComponent<LessIciclePowerup>();
		}
		
		public override ActivePowerup GetActivePowerupComponent(GameObject gameObject) {
			return gameObject.GetComponent<LessIciclePowerup>();
		}
	}
}
