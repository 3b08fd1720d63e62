/*
 * Requirement that the local player's level lies between minLevel and maxLevel, both inclusive. It
 * also tells callers whether the requirement can still be met or later lost, and supplies
 * dispatchers that react to level updates.
 */
using Requirements;
using System.Xml.Linq;

namespace Requirements {
	public class PlayerLevelRequirement : Requirement {
		public int minLevel;
		public int maxLevel;

		public PlayerLevelRequirement() {
		}

		public PlayerLevelRequirement(int minLevel) : this(minLevel, int.MaxValue) {
		}

		public PlayerLevelRequirement(int minLevel, int maxLevel) {
			this.minLevel = minLevel;
			this.maxLevel = maxLevel;
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			// Without attributes the range starts at level 1 and has no upper cap.
			minLevel = ParseIntXmlAttribute(element, "minLevel", 1);
			maxLevel = ParseIntXmlAttribute(element, "maxLevel", int.MaxValue);
		}

		/// <summary>
		/// Only a level above maxLevel rules the requirement out; a level below minLevel can still
		/// rise into the range.
		/// </summary>
		public override bool PossibleToSatisfy(RequirementContext requirementContext) {
			return MainController.instance.localPlayer.level.level <= maxLevel;
		}

		public override bool PossibleToUnsatisfy(RequirementContext requirementContext) {
			// Only a finite cap can be lost; int.MaxValue means no level unsatisfies it.
			return maxLevel < int.MaxValue;
		}

		public override RequirementEventDispatcher CreateEventDispatcher(RequirementContext context) {
			return new PlayerLevelRequirementEventDispatcher(this, context);
		}

		public override RequirementEventDispatcher CreateUnsatisfyEventDispatcher(RequirementContext context) {
			return new PlayerLevelRequirementUnsatisfyEventDispatcher(this, context);
		}

		public override bool IsSatisfied(RequirementContext context) {
			// With 5 to 10, level 7 passes while levels 4 and 11 fail.
			int level = MainController.instance.localPlayer.level.level;
			return level >= minLevel && level <= maxLevel;
		}
	}
}
