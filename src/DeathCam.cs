using UnityEngine;

/// <summary>
/// Camera mode used after the monster dies, which follows the body but never drops below the water
/// surface. When death happens in bullet time, it slows game time to 0.2 for two real seconds and
/// keeps a fixed offset from the body. Otherwise it holds a distance band of 6 to 10 units from an
/// aim point above the body. Position and rotation are damped using unscaled frame time, so the
/// camera moves at normal speed during the slowdown.
/// </summary>
public class DeathCam : CameraBehaviour
{
	public MonsterController target;
	public float distance = 2.5f;
	public float height = 2f;
	public float maxDistanceFromTarget = 10;
	public float minDistanceFromTarget = 6;
	public float positionDamping = 4f;
	public float rotationDamping = 4f;
	public float cameraAimHeight = 2;

	private Transform targetTransform;
	/// <summary>
	/// Set by OnDeath before enabling, and read in OnEnable to decide whether to start the
	/// slowdown.
	/// </summary>
	private bool bulletTime;
	/// <summary>
	/// Seconds of real time left in the slowdown; 0 or less means normal mode.
	/// </summary>
	private float slowDownTimer;
	private Vector3 targetPosition;

	public override void Awake()
	{
		base.Awake();
		targetTransform = target.transform;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		// Seeds the target so a body already under water still has a horizontal position to
		// follow.
		targetPosition = targetTransform.position;
		if (bulletTime)
		{
			StartSlowDown();
		}
	}
	
	void OnDisable()
	{
		// Restores normal time scale whenever this camera is switched off, even in the middle of a
		// slowdown.
		EndSlowDown();
	}

	void LateUpdate()
	{
		if (!target || MainGame.instance.gamePaused)
		{
			return;
		}

		// Determine target position of camera.
		float waterY = MainGame.instance.GetWaterY();
		// Below the water, x and z stay at the last point where the body was above the surface,
		// and y is held at the water level.
		if (targetTransform.position.y >= waterY)
		{
			targetPosition = targetTransform.position;
		}
		else
		{
			targetPosition.y = waterY;
		}

		Vector3 toPosition = transform.position;

		// Converts the scaled frame time back to real time: at a time scale of 0.2, a scaled delta
		// of 0.004 becomes 0.02.
		float deltaTime = Time.deltaTime / Time.timeScale;
		float posDamping = positionDamping;

		if (slowDownTimer > 0f)
		{
			// Slow-motion.
			toPosition = GetTargetCameraPosition(targetPosition, distance, targetPosition.y + height);
			slowDownTimer -= deltaTime;
			// After 2 real seconds the slowdown ends and later frames use the distance band.
			if (slowDownTimer <= 0f)
			{
				EndSlowDown();
			}
		}
		else
		{
			// Recomputed every frame from the body or water level, so the aim height is never
			// added twice.
			targetPosition.y += cameraAimHeight;

			float distanceFromTargetSqr = (targetPosition - transform.position).sqrMagnitude;
			// Outside the band, the camera is moved toward the nearest edge at its current height:
			// at 12 units away the target distance is 10, and at 4 units away it is 6.
			if (distanceFromTargetSqr > maxDistanceFromTarget * maxDistanceFromTarget
				|| distanceFromTargetSqr < minDistanceFromTarget * minDistanceFromTarget)
			{
				toPosition = GetTargetCameraPosition(
					targetPosition, Mathf.Clamp(Mathf.Sqrt(distanceFromTargetSqr), minDistanceFromTarget, maxDistanceFromTarget), transform.position.y);
			}
			// Normal mode moves at half the damping used during the slowdown.
			posDamping /= 2f;
		}

		// Dampen position.
		transform.position = Vector3.Lerp(transform.position, toPosition, posDamping * deltaTime);
		
		// Dampen rotation.
		Quaternion targetRotation = Utils.QuaternionUtils.LookRotation(targetPosition - transform.position, Vector3.up, transform.rotation);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotationDamping * deltaTime);
	}

	/// <summary>
	/// Calculates the target position of the camera.
	/// </summary>
	/// <param name="targetPosition">World position of the target.</param>
	/// <param name="xzDistanceFromTarget">Distance from target (excluding height difference).</param>
	/// <param name="targetCameraY">Y-position of the target camera.</param>
	/// <returns>Target position as Vector3.</returns>
	private Vector3 GetTargetCameraPosition(Vector3 targetPosition, float xzDistanceFromTarget, float targetCameraY)
	{
		// Keeps the camera's current horizontal bearing from the target and only changes the
		// distance and height.
		Vector3 targetCameraPosition = transform.position - targetPosition;
		targetCameraPosition.y = 0f;
		targetCameraPosition = targetCameraPosition.normalized * xzDistanceFromTarget + targetPosition;
		targetCameraPosition.y = targetCameraY;
		return targetCameraPosition;
	}

	public void OnDeath(bool bulletTime)
	{
		this.bulletTime = bulletTime;
		// Stops any iTween animation on the camera object; enabling triggers OnEnable, which turns
		// off the other camera modes.
		iTween.Stop(gameObject);
		enabled = true;
	}

	private void StartSlowDown()
	{
		// Two seconds at one fifth speed, counted in real time by LateUpdate.
		SetTimeScale(0.2f);
		slowDownTimer = 2f;
	}

	private void EndSlowDown()
	{
		SetTimeScale(1f);
		slowDownTimer = 0f;
	}

	private void SetTimeScale(float timeScale)
	{
		Time.timeScale = timeScale;
		// Scales the physics step together with time, so physics keeps the same number of steps
		// per game second.
		Time.fixedDeltaTime = MainController.instance.defaultFixedDeltaTime * timeScale;
	}
}
