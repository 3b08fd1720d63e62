using System.Collections.Generic;
using UnityEngine;

namespace TrackSections {
	/// <summary>
	/// One placed piece of track: an instance of a track prefab. The prefab's direct children
	/// named "start" and "end" are its waypoints: where the track path enters and leaves it, facing
	/// the way the player runs (their forward axis). The path between them is a straight line.
	/// </summary>
	public class TrackObject
	{
		public const string START_WAYPOINT_NAME = "start";
		public const string END_WAYPOINT_NAME = "end";

		public GameObject gameObject;
		protected Transform transform;

		/// <summary>
		/// The waypoints relative to the object's own position and rotation.
		/// </summary>
		protected DirectionalPoint3 startWaypoint;
		protected DirectionalPoint3 endWaypoint;

		public TrackObject(string name)
		{
			gameObject = BradevioMainController.instance.InstantiateGameObjectUnderRootScene(name);
			transform = gameObject.transform;
			startWaypoint = ReadWaypoint(START_WAYPOINT_NAME);
			endWaypoint = ReadWaypoint(END_WAYPOINT_NAME);
		}

		DirectionalPoint3 ReadWaypoint(string childName)
		{
			Transform waypoint = transform.FindChild(childName);
			return new DirectionalPoint3(waypoint.localPosition, waypoint.localRotation);
		}

		/// <summary>
		/// Moves and turns the object so that its start waypoint lies on the given point, facing its
		/// direction.
		/// </summary>
		public void MatchStartWaypointToDirectionalPosition(DirectionalPoint3 position)
		{
			transform.rotation = position.rotation * Quaternion.Inverse(startWaypoint.rotation);
			transform.position = position.position - transform.rotation * startWaypoint.position;
		}

		public TrackObjectWaypoint GetEndWaypoint()
		{
			return new TrackObjectWaypoint(ToWorld(endWaypoint));
		}

		/// <summary>
		/// Adds the points of the path through this object, from start to end, in world space.
		/// </summary>
		public virtual void AddPathPoints(List<Vector3> points)
		{
			points.Add(ToWorld(startWaypoint).position);
			points.Add(ToWorld(endWaypoint).position);
		}

		protected DirectionalPoint3 ToWorld(DirectionalPoint3 localPoint)
		{
			Quaternion rotation = transform.rotation;
			return new DirectionalPoint3(rotation * localPoint.position + transform.position, rotation * localPoint.rotation);
		}

		public void Destroy()
		{
			Object.Destroy(gameObject);
		}
	}
}
