/*
 * Builds a straight track section from a start piece, `length` middle pieces and an end piece,
 * each placed at the end waypoint of the piece before it. initialize draws length at random before
 * the base initialization builds the pieces.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
     
namespace TrackSections {
	public class StraightSection : TrackSection
	{
		public int length;

		public StraightSection (TrackSectionDescription trackSectionDescription):
			base(trackSectionDescription)
		{
		}

		public StraightSectionDescription straightSectionDescription {
			get {return trackSectionDescription as StraightSectionDescription;}
		}

		/********/
		/* STATE */
		/********/
		
		int generateLength(LevelContext levelContext) {
			int maxLength = getMaxTrackSectionLength(levelContext);
			int minLength = getMinTrackSectionLength(levelContext);
			// Example: Random.value 0.25 gives floor(0.25 * (1 - 3)) + 3 = floor(-0.5) + 3 = 2,
			// and 0.75 gives floor(-1.5) + 3 = 1.
			return Mathf.FloorToInt(UnityEngine.Random.value*(maxLength-minLength))+minLength;
		}

		public override void initialize(LevelContext levelContext)
		{
			// The length must be set before base.initialize, which builds the track objects from
			// it.
			length = generateLength(levelContext);
			base.initialize(levelContext);
		}
		
		int getMaxTrackSectionLength(LevelContext levelContext) {
			return 1;
		}
		
		int getMinTrackSectionLength(LevelContext levelContext) {
			return 3;
		}
		
		public override TrackObject[] CreateTrackObjects() {
			List<TrackObject> trackObjects = new List<TrackObject>();
			trackObjects.Add(CreateTrackObject(straightSectionDescription.startGameObjectName, startPoint));
			for (int i = 0; i < length; i++) {
				// Each middle piece starts where the previous piece ends, so the pieces form one
				// continuous run of length + 2 objects.
				trackObjects.Add(CreateTrackObject(straightSectionDescription.midGameObjectName,
				                                   trackObjects[trackObjects.Count - 1].GetEndWaypoint().ToDirectionalPoint3()));
			}
			trackObjects.Add(CreateTrackObject(straightSectionDescription.endGameObjectName,
			                                   trackObjects[trackObjects.Count - 1].GetEndWaypoint().ToDirectionalPoint3()));
			return trackObjects.ToArray();
		}
		
		TrackObject CreateTrackObject (string name, DirectionalPoint3 position) {
			// A missing start or end name falls back to the middle piece's name.
			if (name == null) {
				name = straightSectionDescription.midGameObjectName;
			}
			
			TrackObject trackObject = CreateTrackObject(name);
			trackObject.MatchStartWaypointToDirectionalPosition(position);
			return trackObject;
		}
	}
}
