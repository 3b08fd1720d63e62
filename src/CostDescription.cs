/*
 * Abstract base for a cost the player pays, where subclasses decide whether the player can afford
 * it and how it is deducted and refunded. A cost may also offer a skip cost. TryPurchaseSkip
 * deducts that skip cost rather than this one and then calls OnSkipPurchased. Both the try methods
 * deduct only after the affordability check passes. The description, progress text, icon and menu
 * hooks default to null, "?" or doing nothing.
 */
using UnityEngine;

// Base class that represents a cost of something.
public abstract class CostDescription : Description
{
    public abstract bool CanAfford(LocalPlayer player);
    public abstract void DeductFromPlayer(LocalPlayer player, SpendEventSource eventSource);
    public abstract void RefundPlayer(LocalPlayer player);

    /// <summary>
    /// Checks before deducting, so a failed check leaves the player untouched and returns false.
    /// </summary>
    public virtual bool TryDeductFromPlayer(LocalPlayer player, SpendEventSource eventSource)
    {
        if (CanAfford(player))
        {
            DeductFromPlayer(player, eventSource);
            return true;
        }
        else
        {
            return false;
        }
    }

    public virtual string GetDescription(LocalPlayer player)
    {
        return null;
    }

    public virtual string GetProgressText(LocalPlayer player)
    {
        return "?";
    }

    public virtual GameObject CreateIcon(Transform attachToParent)
    {
        return null;
    }

    // Methods for skipping.
    public virtual CostDescription GetSkipCost()
    {
        // By default there is no skip.
        return null;
    }

    protected virtual void OnSkipPurchased(LocalPlayer player)
    {
        // Override this to do something additional.
    }

    /// <summary>
    /// Returns false when there is no skip cost or it cannot be afforded, and OnSkipPurchased runs
    /// only after a successful deduction.
    /// </summary>
    public bool TryPurchaseSkip(LocalPlayer player, SpendEventSource eventSource)
    {
        CostDescription skipCost = GetSkipCost();
        if (skipCost != null && skipCost.TryDeductFromPlayer(player, eventSource))
        {
            OnSkipPurchased(player);
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool CanAffordToSkip(LocalPlayer player)
    {
        CostDescription skipCost = GetSkipCost();
        if (skipCost != null && skipCost.CanAfford(player))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public virtual bool HasPurchaseSkipLink()
    {
        return false;
    }

    public virtual void GotoPurchaseSkipLink(MenuBase prevMenu)
    {
    }

    public virtual void GotoNotEnoughMenu(MenuBase prevMenu)
    {
        // If there's no way to purchase this, then don't go anywhere.
    }
}
