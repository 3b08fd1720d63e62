using UnityEngine;

/// <summary>
/// Something that shakes the main camera, for example a falling object hitting the ground. The
/// shake is strongest near the camera and none beyond range, and dies down over duration.
/// </summary>
public class CameraShakeSource : MonoBehaviour
{
	public float amount = 0.3f;
	public float duration = 0.5f;
	public float range = 30f;

	private float shakeAmount;
	private float shakeTimeLeft;

	public void Shake()
	{
		float distance = (Camera.main.transform.position - transform.position).magnitude;
		float strength = 1f - distance / range;

		if (strength > 0f)
		{
			shakeAmount = amount * strength;
			shakeTimeLeft = duration;
		}
	}

	void LateUpdate()
	{
		if (shakeTimeLeft > 0f)
		{
			shakeTimeLeft -= Time.deltaTime;
			float currentAmount = shakeAmount * Mathf.Max(0f, shakeTimeLeft) / duration;
			Camera.main.transform.position += new Vector3(
				Random.Range(-currentAmount, currentAmount),
				Random.Range(-currentAmount, currentAmount),
				Random.Range(-currentAmount, currentAmount));
		}
	}
}
