/*
 * Passes when InterstitialAdManager reports at least the XML "minutes" since the last ad,
 * inclusive; the default of 0 passes at once.
 */
using System.Xml.Linq;

namespace Requirements {
	public class TimeSinceLastInterstitialRequirement : Requirement {
		public float minutes;

		public TimeSinceLastInterstitialRequirement() {
			
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			minutes = ParseFloatXmlAttribute(element, "minutes", 0.0f);
		}

		public override bool IsSatisfied(RequirementContext requirementContext) {
			return InterstitialAdManager.MinutesSinceLastDisplayedAd() >= minutes;
		}
	}
}
