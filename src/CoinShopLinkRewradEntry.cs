/*
 * Gives a one-time coin reward for opening a web page. A click stores a preference flag, adds the
 * coins and opens the page. When the app resumes, a thank-you alert is shown and the entry hides
 * itself, because the flag is now set.
 */
using UnityEngine;

using Utils;

public class CoinShopLinkRewradEntry : MonoBehaviour {

	public UILabel coinLabel;

	/// <summary>
	/// Appended to a fixed prefix to form the preference key, so each distinct id is rewarded once.
	/// </summary>
	public string id = "superpenguinsfacebook";
	
	public string link = "http://www.facebook.com/ExampleGamePage";
	
	public int coinReward = 1000;
	
	private Grid grid;

	private bool displayCoinRewarded = false;

	private void Awake()
	{
		grid = GameObjectUtils.FindComponentInSelfAndParent<Grid>(this.gameObject);

		coinLabel.text = coinReward.ToString();
	}

	private void OnEnable()
	{
		RefreshVisibility();
	}

	private void RefreshVisibility()
	{
		if (Prefs.GetBool (GetPrefKey (), false)) {
			this.gameObject.SetActive (false);
		}
	}

	private string GetPrefKey()
	{
		return "coinshop" + id;
	}


	private void OnClick()
	{
		// The flag is written before the coins are added, so a repeated click does nothing.
		if (!Prefs.GetBool (GetPrefKey (), false)) {
			Prefs.SetValue (GetPrefKey (), true);
			MainController.instance.localPlayer.coins += coinReward;

			displayCoinRewarded = true;
			MainController.instance.platform.ShowWebPage(link);
		}
	}

	private void OnApplicationPause(bool pause)
	{
		// Resuming after the page opened triggers the confirmation; the flag is cleared first so
		// the alert shows only once.
		if (!pause) {
			if (displayCoinRewarded) {
				displayCoinRewarded = false;
				
				LocalizationUtils.SetReplacementText("coins", coinReward.ToString());
				
				MainController.instance.platform.ShowNativeAlert(LocalizationUtils.Get("ThankYou"), LocalizationUtils.Get("CoinsHaveBeenAdded"),
				                                                 new string[] {LocalizationUtils.Get("OK")});
				
				RefreshVisibility();
				grid.Reposition();
			}
		}
	}

}
