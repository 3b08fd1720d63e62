using System.Xml.Linq;
using UnityEngine;
using Utils;

public abstract class LeaderboardDescription : Description
{
    public string googlePlayGameServicesId;

    public int fixedPoints;

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);

        fixedPoints = ParseIntXmlAttribute(element, "fixedPoints");
        googlePlayGameServicesId = ParseStringXmlAttribute(element, "googlePlayGameServicesId");
    }

    public long ConvertToReportableScore(float score)
    {
        // Stores fractional scores as integers. For example, fixedPoints 2 turns 12.345 into 1234.
        // The scaled score is floored and converted to long, so one past the int range does not overflow.
        return (long)System.Math.Floor(score * Mathf.Pow(10, fixedPoints));
    }

    public float ConvertFromReportedScore(double reportedScore)
    {
        // The inverse of ConvertToReportableScore. For example, 1234 with fixedPoints 2 gives
        // 12.34.
        return (float)(reportedScore / Mathf.Pow(10, fixedPoints));
    }

    public abstract LeaderboardScoreSubmitter CreateScoreSubmitter(GameObject parent);
}
