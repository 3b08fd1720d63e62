using Powerups;
using UnityEngine;

/// <summary>
/// The player rides a rocket above the track, fast and unhurt, for flyDistance along the track
/// (the rocket upgrade makes it longer). Once that distance is reached, landing sections (tagged
/// "landing", with a rocketLanding requirement) can be placed, and the rocket ends when the player
/// reaches one. It sits on the player from the start (MonsterController.rocketPowerup).
/// </summary>
public class RocketPowerup : ActivePowerup
{
	public float flyDistance;
	public float flyHeight = 6f;
	public float flySpeed = 40f;
	public float heightDamping = 2f;

	private float startDistance;
	private float defaultGravity;

	public RocketPowerupDescription rocketPowerupDescription
	{
		get { return powerupDescription as RocketPowerupDescription; }
	}

	/// <summary>
	/// The distance travelled at which the rocket may land.
	/// </summary>
	public float GetEndDistance()
	{
		return startDistance + flyDistance;
	}

	public override void Restart()
	{
		base.Restart();

		startDistance = MainGame.instance.distance;
		flyDistance = MainGame.instance.GetUpgradedValue<RocketStatUpgradeDescription>(rocketPowerupDescription.defaultDistance);

		defaultGravity = playerController.gravity;
		playerController.gravity = 0f;
		playerController.overrideWalkSpeed = flySpeed;
		playerController.invincible = true;
		playerController.jumpDisabled = true;
		playerController.rocket.SetActive(true);

		// During the start of the run the rocket camera takes over when the start view ends.
		StartCinematicCam startCinematicCam = MainGame.instance.cameraBehaviour as StartCinematicCam;
		if (startCinematicCam != null)
		{
			startCinematicCam.nextCam = Camera.main.GetComponent<RocketCamera>();
		}
		else
		{
			MainGame.instance.SetCameraBehaviour<RocketCamera>();
		}
	}

	/// <summary>
	/// Another rocket picked up while flying makes the flight longer.
	/// </summary>
	public override void Reset()
	{
		flyDistance += rocketPowerupDescription.defaultDistance;
	}

	public override void Finish()
	{
		base.Finish();

		playerController.gravity = defaultGravity;
		playerController.overrideWalkSpeed = null;
		playerController.invincible = false;
		playerController.jumpDisabled = false;
		playerController.rocket.SetActive(false);

		if (MainGame.instance.cameraBehaviour is RocketCamera)
		{
			MainGame.instance.SetCameraBehaviour<MonsterChaseCamera>();
		}
	}

	protected override void Update()
	{
		base.Update();

		if (MainGame.instance.distance >= GetEndDistance()
			&& MainGame.instance.currentTrackSection.trackSectionDescription.HasTag("landing"))
		{
			Finish();
		}
	}

	/// <summary>
	/// Keeps the player flyHeight above the track.
	/// </summary>
	void LateUpdate()
	{
		if (playerController.IsDead())
		{
			return;
		}

		Transform playerTransform = playerController.cachedTransform;
		Vector3 position = playerTransform.position;
		float targetY = MainGame.instance.GetCurrentTrackCameraHeightAtPosition(position) + flyHeight;
		position.y = Mathf.Lerp(position.y, targetY, heightDamping * Time.deltaTime);
		playerTransform.position = position;
	}
}
