/*
 * Looks up item discounts by item id in a static list that is loaded from DescriptionDatabase on
 * first access and reused by every later call.
 */
using System.Collections.Generic;

// Database for finding Discounts
public class ItemDiscountDatabase
{
    private static List<ItemDiscountDescription> _itemDiscountDescriptions;

    public static List<ItemDiscountDescription> itemDiscountDescriptions
    {
        get
        {
            if (_itemDiscountDescriptions == null)
            {
                _itemDiscountDescriptions = DescriptionDatabase.FindDescriptions<ItemDiscountDescription>();
            }
            return _itemDiscountDescriptions;
        }
    }

    /// <summary>
    /// Linear search that returns the first discount whose itemId matches, or null, so a later
    /// discount for the same item is never returned.
    /// </summary>
    public static ItemDiscountDescription FindItemDiscountDescription(int itemDescriptionId)
    {
        foreach (ItemDiscountDescription itemDiscountDescription in itemDiscountDescriptions)
        {
            if (itemDiscountDescription.itemId == itemDescriptionId)
            {
                return itemDiscountDescription;
            }
        }
        return null;
    }
}
