using System;
using Utils;

/// <summary>
/// Asks the player to confirm a purchase; also asks for a coin pack bought with diamonds.
/// </summary>
public class PurchaseConfirmMenu : GeneralConfirmMenu {
	/// <summary>
	/// The question names the pack and its price, as the localized text "BuyItemConfirmation" with
	/// {item} and {cost}.
	/// </summary>
	public void Show(CoinPackDescription coinPackDescription, Action<bool> onAnswered) {
		// Both texts are looked up before the replacements are set, because every lookup uses up
		// the temporary replacements.
		string item = coinPackDescription.name;
		string cost = LocalizationUtils.Get(coinPackDescription.cost.costs[0].GetDescription(MainController.instance.localPlayer));
		LocalizationUtils.SetTempReplacementText("item", item);
		LocalizationUtils.SetTempReplacementText("cost", cost);
		Show(LocalizationUtils.Get("BuyItemConfirmation"), onAnswered);
	}
}
