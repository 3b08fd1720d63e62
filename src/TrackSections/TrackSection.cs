using System.Collections.Generic;
using UnityEngine;
using Utils;

namespace TrackSections {
	/// <summary>
	/// A placed stretch of track made of track objects, from startPoint to endPoint. Its path (the
	/// line through the track objects' waypoints) is what the player runs along: the player's
	/// forward direction, the distance travelled and the camera's height and turn are read from it.
	/// </summary>
	public abstract class TrackSection
	{
		/// <summary>
		/// The children of a track prefab where the section's pickup is placed.
		/// </summary>
		public const string PICKUP_POINT_NAME = "pickup";

		/// <summary>
		/// The length of path over which directions are measured, so they turn smoothly.
		/// </summary>
		const float DIRECTION_SAMPLE_LENGTH = 1f;
		/// <summary>
		/// Path lengths closer than this count as the same place.
		/// </summary>
		const float PATH_LENGTH_TOLERANCE = 0.01f;

		public TrackSectionDescription trackSectionDescription;
		public DirectionalPoint3 startPoint;
		public DirectionalPoint3 endPoint;
		public TrackObject[] trackObjects;
		public TrackSection nextTrackSection;
		/// <summary>
		/// The path length of all the sections before this one in the run.
		/// </summary>
		public float totalPreviousPathLength;

		Vector3[] pathPoints;
		/// <summary>
		/// pathLengths[i] is the path length from the start to pathPoints[i].
		/// </summary>
		float[] pathLengths;
		float horizontalLength;
		float lowestPointY;

		List<GameObject> pickups = new List<GameObject>();
		List<Transform> pickupPoints = new List<Transform>();

		public TrackSection(TrackSectionDescription trackSectionDescription)
		{
			this.trackSectionDescription = trackSectionDescription;
		}

		public abstract TrackObject[] CreateTrackObjects();

		protected virtual TrackObject CreateTrackObject(string name)
		{
			return new TrackObject(name);
		}

		/// <summary>
		/// Builds the section from startPoint (set before this is called) and places its pickups.
		/// </summary>
		public virtual void initialize(LevelContext levelContext)
		{
			trackObjects = CreateTrackObjects();
			endPoint = trackObjects[trackObjects.Length - 1].GetEndWaypoint().ToDirectionalPoint3();
			BuildPath();
			CreatePickups(levelContext);
		}

		void BuildPath()
		{
			List<Vector3> points = new List<Vector3>();
			foreach (TrackObject trackObject in trackObjects) {
				trackObject.AddPathPoints(points);
			}

			pathPoints = points.ToArray();
			pathLengths = new float[pathPoints.Length];
			horizontalLength = 0f;
			lowestPointY = pathPoints[0].y;

			for (int i = 1; i < pathPoints.Length; i++) {
				Vector3 segment = pathPoints[i] - pathPoints[i - 1];
				pathLengths[i] = pathLengths[i - 1] + segment.magnitude;
				segment.y = 0f;
				horizontalLength += segment.magnitude;
				lowestPointY = Mathf.Min(lowestPointY, pathPoints[i].y);
			}
		}

		void CreatePickups(LevelContext levelContext)
		{
			PickupDescription pickupDescription = trackSectionDescription.pickupDescription;
			if (pickupDescription == null) {
				return;
			}

			foreach (TrackObject trackObject in trackObjects) {
				foreach (GameObject pickupPoint in GameObjectUtils.FindChildrenListWithName(trackObject.gameObject, PICKUP_POINT_NAME)) {
					GameObject pickup = levelContext.mainGame.fishPickupGenerator.CreatePickup(pickupDescription, pickupPoint.transform, levelContext);
					if (pickup != null) {
						pickups.Add(pickup);
						pickupPoints.Add(pickupPoint.transform);
					}
				}
			}
		}

		/// <summary>
		/// Called every frame while the section is on the track.
		/// </summary>
		public virtual void Update()
		{
		}

		/// <summary>
		/// Entering a section of the tutorial run shows its tutorial step (not again when the player
		/// is put back into the step being played).
		/// </summary>
		public virtual void OnPlayerEnter()
		{
			MainGame mainGame = MainGame.instance;
			if (mainGame.IsInTutorial() && mainGame.currentTutorialTrackSection != this) {
				TutorialDescription tutorialDescription = FindTutorialDescription();
				if (tutorialDescription != null) {
					mainGame.StartTutorial(tutorialDescription.name, tutorialDescription.name);
				}
			}
		}

		/// <summary>
		/// Leaving the section of the tutorial step being played, past its end, completes the step;
		/// the step of the last tutorial description completes the tutorial.
		/// </summary>
		public virtual void OnPlayerExit()
		{
			MainGame mainGame = MainGame.instance;
			if (mainGame.IsInTutorial() && mainGame.currentTutorialTrackSection == this
				&& IsPointPastTrackSection(mainGame.playerController.cachedTransform.position)) {
				TutorialDescription tutorialDescription = FindTutorialDescription();
				if (tutorialDescription != null) {
					List<TutorialDescription> tutorialDescriptions = DescriptionDatabase.FindDescriptions<TutorialDescription>();
					mainGame.CompleteTutorial(tutorialDescriptions[tutorialDescriptions.Count - 1] == tutorialDescription);
				}
			}
		}

		TutorialDescription FindTutorialDescription()
		{
			foreach (TutorialDescription tutorialDescription in DescriptionDatabase.FindDescriptions<TutorialDescription>()) {
				if (tutorialDescription.trackSectionId == trackSectionDescription.id) {
					return tutorialDescription;
				}
			}
			return null;
		}

		/// <summary>
		/// Removes the section: its pickups go back to their pool and its track objects are destroyed.
		/// </summary>
		public void Destroy()
		{
			for (int i = 0; i < pickups.Count; i++) {
				// A pickup that was collected went back to its pool, and may be in use elsewhere.
				if (pickups[i] != null && pickups[i].transform.parent == pickupPoints[i]) {
					GameObjectUtils.GameObjectPoolAwareDestroy(pickups[i]);
				}
			}
			pickups.Clear();
			pickupPoints.Clear();

			foreach (TrackObject trackObject in trackObjects) {
				trackObject.Destroy();
			}
		}

		/// <summary>
		/// Moves and turns the whole section so that it ends at the given point.
		/// </summary>
		public void SetEndPoint(DirectionalPoint3 newEndPoint)
		{
			Quaternion deltaRotation = newEndPoint.rotation * Quaternion.Inverse(endPoint.rotation);

			foreach (TrackObject trackObject in trackObjects) {
				Transform objectTransform = trackObject.gameObject.transform;
				objectTransform.position = deltaRotation * (objectTransform.position - endPoint.position) + newEndPoint.position;
				objectTransform.rotation = deltaRotation * objectTransform.rotation;
			}

			startPoint = new DirectionalPoint3(
				deltaRotation * (startPoint.position - endPoint.position) + newEndPoint.position,
				deltaRotation * startPoint.rotation);
			endPoint = newEndPoint;

			BuildPath();
		}

		public float GetPathLength()
		{
			return pathLengths[pathLengths.Length - 1];
		}

		/// <summary>
		/// The path length measured on the ground plane (heights left out).
		/// </summary>
		public float GetHorizontalLength()
		{
			return horizontalLength;
		}

		public float GetLowestPointY()
		{
			return lowestPointY;
		}

		/// <summary>
		/// True once the point is beyond the end of the path: closest to the path's end, and past
		/// the plane through the end point that faces the end direction.
		/// </summary>
		public bool IsPointPastTrackSection(Vector3 point)
		{
			if (GetPathLengthAtPoint(point) < GetPathLength() - PATH_LENGTH_TOLERANCE) {
				return false;
			}
			Vector3 fromEnd = point - endPoint.position;
			Vector3 forward = endPoint.forward;
			return fromEnd.x * forward.x + fromEnd.y * forward.y + fromEnd.z * forward.z > 0f;
		}

		/// <summary>
		/// The path length from the start of the section to the point of the path closest to the
		/// given point.
		/// </summary>
		public float GetPathLengthAtPoint(Vector3 point)
		{
			float closestPathLength = 0f;
			float closestDistanceSqr = float.MaxValue;

			for (int i = 1; i < pathPoints.Length; i++) {
				Vector3 segment = pathPoints[i] - pathPoints[i - 1];
				float segmentLength = pathLengths[i] - pathLengths[i - 1];
				float along = 0f;
				if (segmentLength > 0f) {
					Vector3 toPoint = point - pathPoints[i - 1];
					along = (toPoint.x * segment.x + toPoint.y * segment.y + toPoint.z * segment.z) / segmentLength;
					along = Mathf.Clamp(along, 0f, segmentLength);
				}

				Vector3 closest = segmentLength > 0f ? pathPoints[i - 1] + segment * (along / segmentLength) : pathPoints[i - 1];
				float distanceSqr = (point - closest).sqrMagnitude;
				if (distanceSqr < closestDistanceSqr) {
					closestDistanceSqr = distanceSqr;
					closestPathLength = pathLengths[i - 1] + along;
				}
			}

			return closestPathLength;
		}

		/// <summary>
		/// The point of the path at the given path length from the start (clamped to the path).
		/// </summary>
		public Vector3 GetPointAtPathLength(float pathLength)
		{
			if (pathLength <= 0f) {
				return pathPoints[0];
			}

			for (int i = 1; i < pathPoints.Length; i++) {
				if (pathLength <= pathLengths[i]) {
					float segmentLength = pathLengths[i] - pathLengths[i - 1];
					if (segmentLength <= 0f) {
						return pathPoints[i];
					}
					return Vector3.Lerp(pathPoints[i - 1], pathPoints[i], (pathLength - pathLengths[i - 1]) / segmentLength);
				}
			}

			return pathPoints[pathPoints.Length - 1];
		}

		/// <summary>
		/// The direction of the path (not normalized) around the given path length from the start.
		/// </summary>
		Vector3 GetDirectionAtPathLength(float pathLength)
		{
			float halfSample = DIRECTION_SAMPLE_LENGTH / 2f;
			Vector3 direction = GetPointAtPathLength(pathLength + halfSample) - GetPointAtPathLength(pathLength - halfSample);
			if (direction.sqrMagnitude <= 0f) {
				return endPoint.forward;
			}
			return direction;
		}

		public Vector3 GetClosestPointOnPathFromPoint(Vector3 point)
		{
			return GetPointAtPathLength(GetPathLengthAtPoint(point));
		}

		/// <summary>
		/// The direction of the path a little ahead of the point closest to the given one:
		/// lookAheadLength further along the path, into the next section when that lies beyond
		/// this one's end.
		/// </summary>
		public Vector3 GetForwardVectorAtPoint(Vector3 point, float lookAheadLength)
		{
			float pathLength = GetPathLengthAtPoint(point) + lookAheadLength;
			if (pathLength > GetPathLength() && nextTrackSection != null) {
				return nextTrackSection.GetDirectionAtPathLength(pathLength - GetPathLength()).normalized;
			}
			return GetDirectionAtPathLength(pathLength).normalized;
		}

		/// <summary>
		/// The height of the path at the point closest to the given one.
		/// </summary>
		public float GetCameraHeightAtPoint(Vector3 point)
		{
			return GetClosestPointOnPathFromPoint(point).y;
		}

		/// <summary>
		/// Facing along the path (on the ground plane) at the point closest to the given one.
		/// </summary>
		public Quaternion GetCameraRotationAtPoint(Vector3 point)
		{
			Vector3 direction = GetDirectionAtPathLength(GetPathLengthAtPoint(point));
			direction.y = 0f;
			return QuaternionUtils.LookRotation(direction, Vector3.up, startPoint.rotation);
		}

		/// <summary>
		/// How fast the path turns at the point closest to the given one: the change of the path's
		/// Euler angles (in degrees, between -180 and 180) over one unit of path length.
		/// </summary>
		public Vector3 GetEulerAngleDeltaPerPathLengthUnit(Vector3 point)
		{
			float pathLength = GetPathLengthAtPoint(point);
			float halfSample = DIRECTION_SAMPLE_LENGTH / 2f;
			Vector3 before = Quaternion.LookRotation(GetDirectionAtPathLength(pathLength - halfSample), Vector3.up).eulerAngles;
			Vector3 after = Quaternion.LookRotation(GetDirectionAtPathLength(pathLength + halfSample), Vector3.up).eulerAngles;
			return new Vector3(DeltaAngle(before.x, after.x), DeltaAngle(before.y, after.y), DeltaAngle(before.z, after.z)) / DIRECTION_SAMPLE_LENGTH;
		}

		static float DeltaAngle(float from, float to)
		{
			float delta = (to - from) % 360f;
			if (delta > 180f) {
				delta -= 360f;
			}
			else if (delta < -180f) {
				delta += 360f;
			}
			return delta;
		}
	}
}
