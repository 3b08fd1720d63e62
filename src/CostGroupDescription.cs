/*
 * Holds costs parsed from the child elements of an XML element and treats them as one cost. The
 * group is affordable only if every part is, and deducting or refunding applies each part in array
 * order. Wrapper costs are resolved per player when deciding whether the group is free. Coin and
 * cash amounts come from the first cost of that type.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

// A list of costs that is treated as a single cost.
public class CostGroupDescription : Description
{
    public CostDescription[] costs;

    public void SetCosts(CostDescription[] costs)
    {
        this.costs = costs;
    }

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);

        costs = ParseCosts(element);
    }

    /// <summary>
    /// An empty group counts as free; otherwise every cost, after unwrapping, must be a
    /// FreeCostDescription.
    /// </summary>
    public bool IsFree(LocalPlayer player)
    {
        if (costs.Length == 0)
        {
            return true;
        }

        foreach (CostDescription costDescription in costs)
        {
            CostDescription actualCost = GetActualCostDescription(costDescription, player);
            if (!(actualCost is FreeCostDescription))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Unwraps only one level, replacing a wrapper with the cost it returns for this player.
    /// </summary>
    private CostDescription GetActualCostDescription(CostDescription costDescription, LocalPlayer player)
    {
        WrapperCostDescription wrapperCostDescription = costDescription as WrapperCostDescription;
        if (wrapperCostDescription != null)
        {
            return wrapperCostDescription.GetActualCost(player);
        }

        return costDescription;
    }

    /// <summary>
    /// An empty group is always affordable.
    /// </summary>
    public bool CanAfford(LocalPlayer player)
    {
        foreach (CostDescription costDescription in costs)
        {
            if (!costDescription.CanAfford(player))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Deducts each cost without checking affordability, so use TryDeductFromPlayer to check first.
    /// </summary>
    public void DeductFromPlayer(LocalPlayer player, SpendEventSource eventSource)
    {
        foreach (CostDescription costDescription in costs)
        {
            costDescription.DeductFromPlayer(player, eventSource);
        }
    }

    public void RefundPlayer(LocalPlayer player)
    {
        foreach (CostDescription costDescription in costs)
        {
            costDescription.RefundPlayer(player);
        }
    }

    public bool TryDeductFromPlayer(LocalPlayer player, SpendEventSource eventSource)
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

    /// <summary>
    /// Returns the first cost assignable to T in array order, or null when none matches.
    /// </summary>
    public T GetCost<T>() where T : CostDescription
    {
        for (int i = 0; i < costs.Length; i++)
        {
            T cost = costs[i] as T;
            if (cost != null)
            {
                return cost;
            }
        }
        return null;
    }

    /// <summary>
    /// Reports only the first coin cost, so a second coin cost in the group is not added in, and
    /// returns 0 when there is none.
    /// </summary>
    public int GetCoinCost()
    {
        CoinCostDescription coinCost = GetCost<CoinCostDescription>();
        if (coinCost != null)
        {
            return coinCost.amount;
        }
        return 0;
    }

    public int GetCashCost()
    {
        CashCostDescription cashCost = GetCost<CashCostDescription>();
        if (cashCost != null)
        {
            return cashCost.amount;
        }
        return 0;
    }

    /// <summary>
    /// Child elements for which CostXmlToTypeMappings returns null are skipped, so the result holds
    /// only mapped costs, in document order.
    /// </summary>
    public static CostDescription[] ParseCosts(XElement element)
    {
        List<CostDescription> costDescriptions = new List<CostDescription>();
        foreach (XElement costElement in element.Elements())
        {
            if (costElement == null)
            {
                continue;
            }

            CostDescription costDescription = CostXmlToTypeMappings.CreateCostDescriptionFromXmlName(costElement.Name.ToString());
            if (costDescription != null)
            {
                // Found this cost type.
                costDescription.InitializeFromXml(costElement);
                costDescriptions.Add(costDescription);
            }
        }

        return costDescriptions.ToArray();
    }

    /// <summary>
    /// Only the first cost decides which not-enough menu opens; a null or empty list does nothing.
    /// </summary>
    public void GotoFirstNotEnoughMenu(MenuBase prevMenu)
    {
        if (costs != null && costs.Length > 0)
        {
            costs[0].GotoNotEnoughMenu(prevMenu);
        }
    }
}
