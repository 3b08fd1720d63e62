/// <summary>
/// A cost that is always affordable and never changes the player: deducting and refunding do
/// nothing, and TryDeductFromPlayer succeeds without a check.
/// </summary>
public class FreeCostDescription : CostDescription
{
    public override bool CanAfford(LocalPlayer player)
    {
        return true;
    }

    public override void DeductFromPlayer(LocalPlayer player, SpendEventSource eventSource)
    {
        // Free. Nothing to do.
    }

    public override void RefundPlayer(LocalPlayer player)
    {
        // Free. Nothing to refund.
    }

    public override bool TryDeductFromPlayer(LocalPlayer player, SpendEventSource eventSource)
    {
        return true;
    }
}
