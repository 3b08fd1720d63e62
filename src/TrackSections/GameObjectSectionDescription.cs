/*
 * Reads the game object names from every gameObjectName child element. The same array feeds the
 * created section and GetGameObjectPrefabNames, and subclasses pass it to their own sections.
 */
using UnityEngine;
using System.Xml.Linq;

namespace TrackSections {
	public class GameObjectSectionDescription: TrackSectionDescription
	{
		protected string[] names;
		
		public GameObjectSectionDescription ()
		{
		}
		
		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);
			names = ParseStringsFromChildXmlElement(element, "gameObjectName");
		}

		public override TrackSection CreateTrackSection () {
			return new GameObjectSection(this, names);
		}

		public override string[] GetGameObjectPrefabNames() {
			return names;
		}
	}
}
