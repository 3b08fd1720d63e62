namespace TrackSections {
	/// <summary>
	/// A section made of one track object per prefab name, chained end to start.
	/// </summary>
	public class GameObjectSection : TrackSection 
	{
		string[] gameObjectNames;
		
		public GameObjectSection (TrackSectionDescription trackSectionDescription, string[] gameObjectNames):
			base(trackSectionDescription)
		{
	        this.gameObjectNames = gameObjectNames;
		}

		/*
		 * This should only be used for configuration. Please do not change this as
		 * it is fairly hardcoded to work with BezierTracker and cause iickiness
		 * if all components are not identically configured
		 */
		public UnityEngine.GameObject gameObject {
			get {
				return trackObjects[0].gameObject;
			}
		}

		public override TrackObject[] CreateTrackObjects ()
		{
			TrackObject[] objects = new TrackObject[gameObjectNames.Length];
	        // Each object starts where the previous one ended, which keeps the track continuous.
	        DirectionalPoint3 position = startPoint;
	        for (int i = 0; i < gameObjectNames.Length; ++i) {
				
				objects[i] = CreateTrackObject(gameObjectNames[i]);
	            objects[i].MatchStartWaypointToDirectionalPosition(position);

				// The loop relies on objects being chained in array order.
				position = objects[i].GetEndWaypoint().ToDirectionalPoint3();
	        }

			return objects;
		}
	}
}
