using UnityEngine;

/// <summary>
/// On the in-game support character (the helper): it flies along beside the player, at
/// followOffset in the player's frame, easing after it.
/// </summary>
public class SupportCharacterController : MonoBehaviour
{
	public MonsterController followingTarget;
	public Vector3 followOffset = new Vector3(-1.5f, 2f, -1f);
	public float followDamping = 5f;

	[HideInInspector]
	public Transform cachedTransform;

	void Awake()
	{
		cachedTransform = transform;
	}

	void LateUpdate()
	{
		if (followingTarget == null)
		{
			return;
		}

		Transform targetTransform = followingTarget.cachedTransform;
		Vector3 targetPosition = targetTransform.position + targetTransform.rotation * followOffset;
		float t = Mathf.Min(1f, followDamping * Time.deltaTime);

		cachedTransform.position = Vector3.Lerp(cachedTransform.position, targetPosition, t);
		cachedTransform.rotation = Quaternion.Slerp(cachedTransform.rotation, targetTransform.rotation, t);
	}
}
