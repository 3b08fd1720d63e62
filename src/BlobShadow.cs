using UnityEngine;

/// <summary>
/// A round shadow on the ground under its target: it follows the target across, keeping its own
/// height.
/// </summary>
public class BlobShadow : MonoBehaviour {
	public Transform targetTransform;

	/// <summary>
	/// After the target has moved this frame.
	/// </summary>
	private void LateUpdate() {
		if (targetTransform != null) {
			Vector3 position = transform.position;
			position.x = targetTransform.position.x;
			position.z = targetTransform.position.z;
			transform.position = position;
		}
	}
}
