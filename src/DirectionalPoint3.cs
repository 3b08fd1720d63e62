/*
 * Value type pairing a position with an orientation; forward is derived from the rotation on each
 * read rather than stored.
 */
using UnityEngine;

public struct DirectionalPoint3
{
	public static readonly DirectionalPoint3 zero = new DirectionalPoint3(Vector3.zero, Quaternion.identity);

	public Vector3 position;
	public Quaternion rotation;
	public Vector3 forward { get { return this.rotation * Vector3.forward; } }

	public DirectionalPoint3(Vector3 position, Quaternion rotation)
	{
		this.position = position;
		this.rotation = rotation;
	}
}
