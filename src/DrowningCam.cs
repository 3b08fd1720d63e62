using UnityEngine;

/// <summary>
/// Turns in place towards where the target was when enabled; it never moves.
/// </summary>
public class DrowningCam : CameraBehaviour
{
	public MonsterController target;
	public float rotationDamping = 4f;

	private Transform targetTransform;
	private Vector3 targetPosition;

	public override void Awake()
	{
		base.Awake();
		targetTransform = target.transform;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		// During slow motion, our target position is basically our current position since Time.deltaTime is stopped 
		// right now. So we just need to refuse updating the target position once slowdown time begins.
		targetPosition = targetTransform.position;
	}

	void LateUpdate()
	{
		if (!target)
		{
			return;
		}

		// Dampen rotation.
		Quaternion targetRotation = Utils.QuaternionUtils.LookRotation(
				targetPosition - transform.position, Vector3.up, transform.rotation);
		// Uses scaled delta, so the turn slows along with the time scale.
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotationDamping * Time.deltaTime);
	}

	public void OnDrowning()
	{
		enabled = true;
	}
}
