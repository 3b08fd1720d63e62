/*
 * Requirement that the player does, or does not, have an active powerup of a given type, set up
 * through the constructor or from XML.
 */
using System;
using System.Xml.Linq;

namespace Requirements {
	public class ActivePowerupRequirement : BradevioRequirement {
		private Type powerupType;
		private bool active;

		public ActivePowerupRequirement(Type powerupType, bool active) {
			this.powerupType = powerupType;
			this.active = active;
		}

		public ActivePowerupRequirement() {
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			string powerupTypeName = ParseStringXmlAttribute(element, "powerup", null);
			// Type.GetType needs a name it can resolve, usually namespace-qualified; an unknown
			// name leaves powerupType null.
			powerupType = Type.GetType(powerupTypeName);
			active = ParseBoolXmlAttribute(element, "active", false);
		}

		#region implemented abstract members of BradevioRequirement

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			// With active false, the check passes when the player lacks that powerup.
			return levelContext.playerController.HasActivePowerupType(powerupType) == active;
		}
		#endregion
	}
}
