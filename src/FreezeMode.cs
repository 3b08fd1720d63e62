using UnityEngine;

/// <summary>
/// Freeze mode, on MainGame's object while the player is frozen in an ice block (cannot jump):
/// tapping the ice block panel tapCount times breaks it. The ice block taps upgrade makes each tap
/// count for more.
/// </summary>
public class FreezeMode : MonoBehaviour
{
	public const int DEFAULT_TAP_COUNT = 5;
	public const string ICE_BREAK_EFFECT_PREFAB = "ParticlePrefabs/iceblock_break_particles";

	/// <summary>
	/// Taps still needed.
	/// </summary>
	public int tapCount;

	void Awake()
	{
		Reset();
	}

	/// <summary>
	/// Freezes the player (again) with all the taps needed.
	/// </summary>
	public void Reset()
	{
		MainGame mainGame = MainGame.instance;

		float tapStrength = mainGame.GetUpgradedValue<IceBlockTapsStatUpgradeDescription>(1f);
		tapCount = Mathf.Max(1, Mathf.RoundToInt(DEFAULT_TAP_COUNT / tapStrength));

		mainGame.playerController.frozen = true;
		mainGame.iceBlockTapPanel.Show(this);
		mainGame.iceBlockTapPanel.RefreshCount();
	}

	public void OnTapped()
	{
		tapCount--;

		if (tapCount <= 0)
		{
			MainGame.instance.ExitFreezeMode(true);
		}
	}

	/// <summary>
	/// Unfreezes the player and ends the mode; with addParticles the ice block breaks apart.
	/// </summary>
	public void Remove(bool addParticles)
	{
		MainGame mainGame = MainGame.instance;

		mainGame.playerController.frozen = false;
		mainGame.iceBlockTapPanel.Hide();

		if (addParticles)
		{
			GameObject effect = mainGame.InstantiateEffectGameObject(ICE_BREAK_EFFECT_PREFAB);
			effect.transform.position = mainGame.playerController.cachedTransform.position;
		}

		Destroy(this);
	}
}
