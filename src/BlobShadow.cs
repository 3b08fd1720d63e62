using UnityEngine;

/* A round shadow on the ground under its target: it follows the target across, keeping its own
 * height. */
public class BlobShadow : MonoBehaviour {
	public Transform targetTransform;

	/* After the target has moved this frame. */
	private void LateUpdate() {
		if (targetTransform != null) {
			Vector3 position = transform.position;
			position.x = targetTransform.position.x;
			position.z = targetTransform.position.z;
			transform.position = position;
		}
	}
}
