/*
 * Requirement that compares whether the player's fish frenzy powerup is enabled with the XML
 * "active" flag (default false), so it can demand the powerup on or off.
 */
using System.Xml.Linq;

namespace Requirements {
	public class ActiveFishFrenzyRequirement : BradevioRequirement {
		private bool active;

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			active = ParseBoolXmlAttribute(element, "active", false);
		}

		#region implemented abstract members of BradevioRequirement
		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			return levelContext.playerController.fishFrenzyPowerup.enabled == active;
		}
		#endregion
	}
}
