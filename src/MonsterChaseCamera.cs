using UnityEngine;

/// <summary>
/// Main follow camera behind the target; it eases distance, height, look down and lean over time.
/// </summary>
public class MonsterChaseCamera : CameraBehaviour
{
	public MonsterController target;
	public float distance = 6;
	public float distanceSliding = 8;
	public float height = 5.0f;
	public float lookDown = -2.0f;
	public float heightDamping = 2f;
	public float rotationDamping = 3;
		
	private Transform targetTransform;
	private float currentDistance;
	private float currentLookDown = 0.0f;
	private Transform thisTransform;

	private float currentLeanAmount = 0f;
	
	public override void Awake()
	{
		base.Awake();
		targetTransform = target.transform;
		thisTransform = transform;
	}

	void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		
		PositionCamera(Time.deltaTime);
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		// Save current distance when enabled
		currentDistance = (targetTransform.position - thisTransform.position).magnitude;
		currentLookDown = (targetTransform.position - thisTransform.position).y;
	}
	
	private void PositionCamera(float deltaTime)
	{
		// Calculate the current direction that character is facing
		Vector3 cameraForward = thisTransform.forward;
		// Flattened so the blend below works only with the horizontal facing.
		cameraForward.y = 0;
		
		// Calculate the rotation as a blend between the character transform and camera rotation
		// this calculates the horizontal & elevation angle
		Quaternion lookRotation = target.GetCameraRotation();
		// Blends from the camera's own flat facing towards the target's camera rotation; a larger
		// damping follows faster.
		lookRotation = Quaternion.Slerp(Utils.QuaternionUtils.LookRotation(cameraForward, Vector3.up, lookRotation), lookRotation, rotationDamping * deltaTime);
		
		// Sets the height of this camera
		float targetHeight = target.GetCameraHeight() + height;
		float currentHeight = Lerp(thisTransform.position.y, targetHeight, heightDamping * deltaTime);
		
		// Eases towards the sliding or normal distance at a rate of 2 per second.
		currentDistance = Lerp(currentDistance, GetTargetCameraDistance(), 2f * deltaTime);
		
		// First, set the position to the target position
		Vector3 cameraPosition;
		
		// NOTE assumes that the part of the character that the camera is following is the origin of the character controller's bounding box
		cameraPosition = targetTransform.position;
		
		// Back up the distance from the target specified by lookRotation
		cameraPosition -= lookRotation * Vector3.forward * currentDistance;
		
		// Fix it to be at the specified height
		cameraPosition.y = currentHeight;
		
		transform.position = cameraPosition;
		
		// Now look at the target
		Vector3 lookatTarget = targetTransform.position - cameraPosition;
		currentLookDown = Lerp(currentLookDown, lookDown, 2.0f * deltaTime);
		// Replacing y with the eased look down tilts the view by a fixed offset rather than aiming
		// at the target's centre.
		lookatTarget.y = currentLookDown;
		transform.forward = lookatTarget;
		
		// apply lean amount
		currentLeanAmount = Mathf.LerpAngle(currentLeanAmount, 5 * target.GetEulerAngleDeltaPerPathLengthUnit().y, 1.5f * deltaTime);
		Vector3 euler = transform.localEulerAngles;
		euler.z = currentLeanAmount;
		transform.localEulerAngles = euler;
	}

	private float GetTargetCameraDistance()
	{
		if (target.IsSliding())
		{
			return distanceSliding;
		}
		else
		{
			return distance;
		}
	}

	// Use this if we need to reset the camera from an external source. 
	public void ResetCameraInstantly()
	{
		// A t of 1 makes every Lerp step return its target value at once.
		PositionCamera(1f);
	}

	private float Lerp(float fromValue, float toValue, float t)
	{
		// Snaps when within 0.01, and also when t reaches 1 because of a large delta.
		if (t >= 1f || Mathf.Abs(fromValue - toValue) <= 0.01f)
		{
			return toValue;
		}
		return Mathf.Lerp(fromValue, toValue, t);
	}
}
