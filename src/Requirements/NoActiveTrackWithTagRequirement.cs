/*
 * Passes when no track section the game has active carries the XML "matchTag" tag, default null.
 */
using UnityEngine;
using System.Xml.Linq;
using TrackSections;

namespace Requirements {
	public class NoActiveTrackWithTagRequirement : BradevioRequirement {

		private string matchTag;

		public NoActiveTrackWithTagRequirement() {
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			matchTag = ParseStringXmlAttribute(element, "matchTag", null);
		}

		#region implemented abstract members of BradevioRequirement
		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			return !levelContext.mainGame.HasActiveTrackSectionWithTag(matchTag);
		}
		#endregion
	}

}
