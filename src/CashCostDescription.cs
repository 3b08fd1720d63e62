/*
 * Represents a cost paid in the player's cash. Deducting subtracts the amount and raises a
 * cash-spent event, and refunding adds it back. The description, icon and not-enough popup use the
 * diamond and gem presentation.
 */
using UnityEngine;
using Utils;

public class CashCostDescription : AmountCostDescription
{
	public CashCostDescription()
	{
	}
	
	public CashCostDescription(int amount)
		: base(amount)
	{
	}
	
	public override void DeductFromPlayer(LocalPlayer player, SpendEventSource eventSource)
	{
		// Adds the negated amount, so 30 cash against a cost of 10 leaves 20; this method does not
		// check the balance.
		player.AddCash(-amount);
		GameEventManager.instance.NotifyCashSpent(amount, eventSource);
	}
	
	public override void RefundPlayer(LocalPlayer player)
	{
		player.AddCash(amount);
	}
	
	public override int GetAmountOwned(LocalPlayer player)
	{
		return player.cash;
	}
	
	public override string GetDescription(LocalPlayer player)
	{
		LocalizationUtils.SetTempReplacementText("amount", amount.ToString());
		return LocalizationUtils.Get("DiamondAmount");
	}
	
	public override GameObject CreateIcon(Transform attachToParent)
	{
		return GameObjectUtils.InstantiateGameObject("Icon/CashIcon", attachToParent);
	}
	
	public override void GotoNotEnoughMenu(MenuBase prevMenu)
	{
		Menus.instance.notEnoughCashPopup.Show(ResourceType.Gems, prevMenu);
	}
}
