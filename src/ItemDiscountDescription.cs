using System;
using System.Xml.Linq;

// Description for the item discount shown that allows the user to buy an item at a reduced cost.
public class ItemDiscountDescription : Description
{
    // The id for the item to be purchased at a reduced price.
    public int itemId;

    // The cost to purchase the item.
    public CostGroupDescription cost;

    // The time period when the discount is shown.
    public QuestTimeGroupDescription timeGroup;

    /// <summary>
    /// The cost and times elements are optional; when missing, cost or timeGroup stays null.
    /// </summary>
    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);

        itemId = ParseIntXmlAttribute(element, "itemId");

        XElement costElement = element.Element("cost");
        if (costElement != null)
        {
            CostGroupDescription costGroup = new CostGroupDescription();
            costGroup.InitializeFromXml(costElement);

            cost = costGroup;
        }

        XElement timesElement = element.Element("times");
        if (timesElement != null)
        {
            timeGroup = new QuestTimeGroupDescription();
            timeGroup.InitializeFromXml(timesElement);
        }
    }

    /// <summary>
    /// A discount without a time group counts as always available.
    /// </summary>
    public bool IsAvailable(DateTime now)
    {
        return (timeGroup == null) || (timeGroup.GetActiveQuestTime(now) != null);
    }

    /// <summary>
    /// Returns the seconds left in the active period, for example 90 when it expires 1.5 minutes
    /// from now. Returns 0 when there is no time group, no active period or the period has already
    /// ended.
    /// </summary>
    public float GetTimeToExpire(DateTime now)
    {
        if (timeGroup != null)
        {
            QuestTimeDescription activeTimeDescription = timeGroup.GetActiveQuestTime(now);
            if (activeTimeDescription != null)
            {
                DateTime expireTime = activeTimeDescription.GetExpireTime(activeTimeDescription.GetStartDateTime(now));
                if (expireTime > now)
                {
                    return Convert.ToSingle((expireTime - now).TotalSeconds);
                }
            }
        }
        return 0f;
    }
}
