/// <summary>
/// Base source type whose Source analytics parameter falls back to "Others" unless a subclass
/// overrides GetSource.
/// </summary>
public abstract class EventSource
{
    public virtual string GetSource()
    {
        return "Others";
    }

    public virtual void AddAnalyticEventParams()
    {
        AnalyticsManager.AddEventParam("Source", GetSource());
    }
}
