/*
 * Represents a cost paid in coins and mirrors the cash cost. Deducting subtracts the amount and
 * raises a coin-spent event, and refunding adds it back. The texts, icon and not-enough popup use
 * the gold presentation.
 */
using UnityEngine;
using Utils;

public class CoinCostDescription : AmountCostDescription
{
	public override void DeductFromPlayer(LocalPlayer player, SpendEventSource eventSource)
	{
		// This method does not check the balance: with 40 coins and a cost of 50, AddCoins
		// receives -50.
		player.AddCoins(-amount);
		GameEventManager.instance.NotifyCoinSpent(amount, eventSource);
	}
	
	public override void RefundPlayer(LocalPlayer player)
	{
		player.AddCoins(amount);	
	}

	public override int GetAmountOwned(LocalPlayer player)
	{
		return player.coins;
	}
	
	public override string GetDescription(LocalPlayer player)
	{
		LocalizationUtils.SetTempReplacementText("amount", amount.ToString());
		return LocalizationUtils.Get("GoldAmount");
	}
	
	public override GameObject CreateIcon(Transform attachToParent)
	{
		return GameObjectUtils.InstantiateGameObject("Icon/CoinIcon", attachToParent);
	}
	
	public override void GotoNotEnoughMenu(MenuBase prevMenu)
	{
		Menus.instance.notEnoughCoinsPopup.Show(ResourceType.Gold, prevMenu);
	}
}
