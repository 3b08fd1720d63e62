using UnityEngine;

/// <summary>
/// Camera mode for rocket flight that circles the target at a fixed distance of 8 and a fixed
/// height. It sits 15 degrees to one side, switching sides as the lean angle crosses 0 and 180. Yaw
/// is damped toward the target's heading plus that offset, while pitch and roll ease toward looking
/// down at the target.
/// </summary>
public class RocketCamera : CameraBehaviour
{
	public MonsterController target;
	public float height = 2f;
	public float lookDown = -1f;
	public float lookDownDamping = 2f;
	public float rotationDamping = 3f;
		
	private Transform targetTransform;
	private Transform thisTransform;

	/// <summary>
	/// Either +15 or -15 degrees; the value persists between frames until the lean angle selects
	/// the other side.
	/// </summary>
	private float rotationEulerAngleYOffset = 15f;
	private float distance = 8f; // over the shoulder
	
	public override void Awake()
	{
		base.Awake();
		thisTransform = transform;
		targetTransform = target.transform;
	}

	void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		
		PositionCamera(Time.deltaTime);
	}
	
	private void PositionCamera(float deltaTime)
	{
		// flip side when flipping upside down
		if (target.GetLeanAngle() > 180f)
		{
			// A lean of exactly 0 or below changes nothing, so the previous side is kept.
			rotationEulerAngleYOffset = 15f;
		}
		else if (target.GetLeanAngle() > 0f)
		{
			rotationEulerAngleYOffset = -15f;
		}

		// Lerp orientation

		float targetEulerAngleY = targetTransform.eulerAngles.y + rotationEulerAngleYOffset;
		float currentEulerAngleY = thisTransform.eulerAngles.y;
		// LerpAngle takes the short way round, so a heading crossing 0/360 degrees does not spin
		// the camera.
		currentEulerAngleY = Mathf.LerpAngle(currentEulerAngleY, targetEulerAngleY, rotationDamping * deltaTime);

		Quaternion cameraRotation = Quaternion.Euler(0, currentEulerAngleY, 0);

		// Horizontal offset of 8 units behind the damped yaw, with the height fixed above the
		// target.
		Vector3 cameraPosition = -(cameraRotation * Vector3.forward * distance);
		cameraPosition.y = height;

		thisTransform.position = targetTransform.position + cameraPosition;
		
		// Now look at the target
		Vector3 lookatTarget = targetTransform.position - thisTransform.position;
		lookatTarget.y = lookDown;
		// The look rotation eases in at a rate equal to deltaTime, and its yaw is then replaced by
		// the damped heading.
		cameraRotation = Quaternion.Lerp(thisTransform.rotation, Utils.QuaternionUtils.LookRotation(lookatTarget, Vector3.up, thisTransform.rotation), deltaTime);
		Vector3 euler = cameraRotation.eulerAngles;
		euler.y = currentEulerAngleY;
		cameraRotation.eulerAngles = euler;
		thisTransform.rotation = cameraRotation;
		
	}
}
