using System.Collections.Generic;
using UnityEngine;

namespace TrackSections {
	/// <summary>
	/// A track object whose path is a curve: a cubic Bezier from the start waypoint to the end
	/// waypoint, leaving and arriving along their directions. A flipped object is mirrored left to
	/// right, so one curve prefab serves for both turns.
	/// </summary>
	public class BezierTrackObject : TrackObject
	{
		const int PATH_SEGMENTS = 16;

		public BezierTrackObject(string name, bool flipped) : base(name)
		{
			if (flipped) {
				Vector3 scale = transform.localScale;
				scale.x = -scale.x;
				transform.localScale = scale;

				startWaypoint = Mirror(startWaypoint);
				endWaypoint = Mirror(endWaypoint);
			}
		}

		/// <summary>
		/// Mirrors a point across the object's YZ plane (x becomes -x).
		/// </summary>
		static DirectionalPoint3 Mirror(DirectionalPoint3 point)
		{
			Vector3 position = point.position;
			position.x = -position.x;
			Quaternion rotation = point.rotation;
			return new DirectionalPoint3(position, new Quaternion(rotation.x, -rotation.y, -rotation.z, rotation.w));
		}

		public override void AddPathPoints(List<Vector3> points)
		{
			DirectionalPoint3 start = ToWorld(startWaypoint);
			DirectionalPoint3 end = ToWorld(endWaypoint);

			// The control points lie a third of the start-to-end distance along each direction.
			float handleLength = (end.position - start.position).magnitude / 3f;
			Vector3 p0 = start.position;
			Vector3 p1 = start.position + start.forward * handleLength;
			Vector3 p2 = end.position - end.forward * handleLength;
			Vector3 p3 = end.position;

			for (int i = 0; i <= PATH_SEGMENTS; i++) {
				float t = (float)i / PATH_SEGMENTS;
				float u = 1f - t;
				points.Add(p0 * (u * u * u) + p1 * (3f * u * u * t) + p2 * (3f * u * t * t) + p3 * (t * t * t));
			}
		}
	}
}
