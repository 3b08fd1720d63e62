/*
 * Passes once an enabled rocket has reached its end distance on the track and none of the active
 * track sections is tagged "landing".
 */
using UnityEngine;
using Requirements;
using TrackSections;

namespace Requirements {
	public class RocketLandingRequirement : BradevioRequirement {

		public RocketLandingRequirement() {
		}

		#region implemented abstract members of BradevioRequirement
		protected override bool IsSatisfiedWithLevelContext (LevelContext levelContext) {
			RocketPowerup rocketPowerup = levelContext.playerController.rocketPowerup;
			if (rocketPowerup.enabled && levelContext.totalTrackLength >= rocketPowerup.GetEndDistance()) {
				// Any active section tagged "landing" blocks another one.
				foreach (TrackSection trackSection in levelContext.mainGame.activeTrackSections) {
					if (trackSection.trackSectionDescription.HasTag("landing")) {
						return false;
					}
				}

				return true;
			}
			else {
				return false;
			}
		}
		#endregion
	}
}
