/// <summary>
/// The promotion offered to a new user. Once the user has claimed it, the pref
/// NewUserPromotionClaimed is set and the game no longer starts this manager.
/// </summary>
public class NewUserPromotionManager
{
	private const string CLAIMED_PREFS_KEY = "NewUserPromotionClaimed";

	public static bool HasClaimed()
	{
		return Prefs.GetBool(CLAIMED_PREFS_KEY, false);
	}

	public void Init()
	{
	}
}
