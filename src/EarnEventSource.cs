/// <summary>
/// Describes where an earning came from, reporting its EarnEventSourceType value's name as the
/// analytics source string.
/// </summary>
public class EarnEventSource : EventSource
{
    public EarnEventSourceType sourceType;

    public EarnEventSource(EarnEventSourceType sourceType)
    {
        this.sourceType = sourceType;
    }

    public override string GetSource()
    {
        return sourceType.ToString();
    }
}
