using System;

/// <summary>
/// The promotion offered to a new user: the PromotionDescription that is running now on this
/// platform. Once the user has claimed it, the pref NewUserPromotionClaimed is set and the game
/// no longer starts this manager.
/// </summary>
public class NewUserPromotionManager
{
	private const string CLAIMED_PREFS_KEY = "NewUserPromotionClaimed";

	/// <summary>
	/// The promotion running now on this platform, or null when there is none.
	/// </summary>
	public PromotionDescription promotion;

	public static bool HasClaimed()
	{
		return Prefs.GetBool(CLAIMED_PREFS_KEY, false);
	}

	/// <summary>
	/// Finds the promotion running now on this platform; the first loaded one wins.
	/// </summary>
	public void Init()
	{
		DateTime now = DateTime.Now;
		foreach (PromotionDescription promotionDescription in DescriptionDatabase.FindDescriptions<PromotionDescription>())
		{
			if (promotionDescription.IsValidDate(now) && promotionDescription.IsCurrentPlatformValid())
			{
				promotion = promotionDescription;
				return;
			}
		}
	}
}
