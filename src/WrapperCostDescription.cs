/// <summary>
/// A cost that stands for another cost chosen per player: each operation asks GetActualCost for the
/// current cost and forwards to it, so the choice can differ between calls. GotoNotEnoughMenu has
/// no player argument, so it resolves the cost for MainController.instance.localPlayer. The icon
/// and skip members are not forwarded and keep the base behaviour.
/// </summary>
public abstract class WrapperCostDescription : CostDescription
{
    public abstract CostDescription GetActualCost(LocalPlayer player);

    public override bool CanAfford(LocalPlayer player)
    {
        CostDescription actualCost = GetActualCost(player);
        return actualCost.CanAfford(player);
    }

    public override void DeductFromPlayer(LocalPlayer player, SpendEventSource eventSource)
    {
        CostDescription actualCost = GetActualCost(player);
        actualCost.DeductFromPlayer(player, eventSource);
    }

    /// <summary>
    /// Forwards to the actual cost's own TryDeductFromPlayer instead of checking and deducting
    /// separately, so GetActualCost is called once.
    /// </summary>
    public override bool TryDeductFromPlayer(LocalPlayer player, SpendEventSource eventSource)
    {
        CostDescription actualCost = GetActualCost(player);
        return actualCost.TryDeductFromPlayer(player, eventSource);
    }

    public override void RefundPlayer(LocalPlayer player)
    {
        CostDescription actualCost = GetActualCost(player);
        actualCost.RefundPlayer(player);
    }

    public override string GetDescription(LocalPlayer player)
    {
        CostDescription actualCost = GetActualCost(player);
        return actualCost.GetDescription(player);
    }

    public override string GetProgressText(LocalPlayer player)
    {
        CostDescription actualCost = GetActualCost(player);
        return actualCost.GetProgressText(player);
    }

    public override void GotoNotEnoughMenu(MenuBase prevMenu)
    {
        CostDescription actualCost = GetActualCost(MainController.instance.localPlayer);
        actualCost.GotoNotEnoughMenu(prevMenu);
    }
}
