using System.Collections.Generic;
using System.Xml.Linq;

namespace TrackSections {
	/// <summary>
	/// A straight section: a start piece, a few middle pieces and an end piece, named by the child
	/// elements startGameObjectName, midGameObjectName and endGameObjectName. A missing start or
	/// end name uses the middle piece.
	/// </summary>
	public class StraightSectionDescription : TrackSectionDescription
	{
		public string startGameObjectName;
		public string midGameObjectName;
		public string endGameObjectName;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);
			startGameObjectName = ParseStringFromChildXmlElement(element, "startGameObjectName", null);
			midGameObjectName = ParseStringFromChildXmlElement(element, "midGameObjectName", null);
			endGameObjectName = ParseStringFromChildXmlElement(element, "endGameObjectName", null);
		}

		public override TrackSection CreateTrackSection()
		{
			return new StraightSection(this);
		}

		public override string[] GetGameObjectPrefabNames()
		{
			List<string> names = new List<string>();
			foreach (string name in new string[] { startGameObjectName, midGameObjectName, endGameObjectName }) {
				if (name != null) {
					names.Add(name);
				}
			}
			return names.ToArray();
		}
	}
}
