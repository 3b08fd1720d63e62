/*
 * Draws one day square of the stamp card and plays its stamping sequence. Init sets the background
 * sprite, day number, stamp and selection state, and for an unstamped day with a reward builds a
 * preview icon and count and keeps that reward. Stamp later clears the preview and shows the
 * stamp; if the stamp carries an Animation, it plays it and afterwards flies one icon per
 * rewardlet of the kept reward toward its flycon target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StampCardEntry : MenuElement
{
	/// <summary>
	/// Added to each flying icon's sprite depth so it draws above the square.
	/// </summary>
	private const int DEPTH_INCREASE = 5;

	/// <summary>
	/// Seconds between launching successive rewardlet icons.
	/// </summary>
	private const float LOOT_WAIT_TIME_BETWEEN = 0.2f;

	public UISprite background;

	public UILabel label;

	public Transform iconContainer;

	public UILabel rewardAmount;

	public GameObject stamp;

	public GameObject selection;

	public string blueIcon = "stampcard_square1";

	public string whiteIcon = "stampcard_square2";

	private Animation stampAnimation;

	private LootReward lootReward;

	private void Start()
	{
		// Stamp relies on this lookup; with no Animation on the stamp object no loot flies.
		stampAnimation = stamp.GetComponent<Animation>();
	}

	public void Init(bool blue, int day, StampCardRewardDescription rewardDescription, bool stamped, bool selected)
	{
		if (blue)
		{
			background.spriteName = blueIcon;
		}
		else
		{
			background.spriteName = whiteIcon;
		}
		label.text = day.ToString();
		selection.SetActive(selected);
		stamp.SetActive(stamped);
		// Stamped days and days without a reward show no icon and an empty count.
		if (!stamped && rewardDescription != null)
		{
			// Only the first reward the loot description creates is previewed and later flown.
			lootReward = rewardDescription.lootable.lootDescription.CreateLootRewards()[0];
			GameObject icon = lootReward.CreateIcon(iconContainer);
			if (icon != null)
			{
				// The icon is moved to the UI layer so the UI camera renders it.
				Utils.GameObjectUtils.SetLayerRecursively(icon, MainController.instance.GetUILayer());
			}
			Utils.LocalizationUtils.SetTempReplacementText("amount", lootReward.GetCount().ToString());
			rewardAmount.text = Utils.LocalizationUtils.Get("TimesAmount");
		}
		else
		{
			rewardAmount.text = string.Empty;
		}
	}

	public void Stamp()
	{
		selection.SetActive(false);
		stamp.SetActive(true);
		// The preview icon and count are cleared as soon as the day is stamped.
		Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
		rewardAmount.text = string.Empty;
		if (stampAnimation != null)
		{
			StartCoroutine(Animate());
		}
	}

	private IEnumerator Animate()
	{
		stampAnimation.Play();
		// Flying starts only after the stamp animation has stopped.
		yield return StartCoroutine(AnimationUtils.WaitForAnimationToStop(stampAnimation));
		yield return StartCoroutine(FlyLoot());
		yield return true;
	}

	private IEnumerator FlyLoot()
	{
		// Nothing flies when Init kept no reward or no target exists for the reward's label.
		if (lootReward != null)
		{
			List<LootReward> lootRewards = lootReward.CreateRewardletLootRewards();
			string targetLabel = lootReward.GetFlyconTargetLabel();
			Transform target = FlyconManager.instance.GetTarget(targetLabel);
			if (target != null)
			{
				foreach (LootReward individualReward in lootRewards)
				{
					GameObject lootIcon = individualReward.CreateIcon(base.transform);
					// A rewardlet without an icon is skipped, so the remaining icons still fly.
					if (lootIcon == null)
					{
						continue;
					}
					UISprite sprite = lootIcon.GetComponentInChildren<UISprite>();
					if (sprite != null)
					{
						// Raises the depth by 5 over the prefab's own value.
						sprite.depth += DEPTH_INCREASE;
					}
					Utils.GameObjectUtils.SetLayerRecursively(lootIcon, MainController.instance.GetUILayer());
					Flycon.CreateInUI(lootIcon, base.transform, target);
					// Each icon launches 0.2 seconds after the previous one, so five rewardlets
					// launch at 0, 0.2, 0.4, 0.6 and 0.8 seconds.
					yield return new WaitForSeconds(LOOT_WAIT_TIME_BETWEEN);
				}
			}
		}
	}
}
