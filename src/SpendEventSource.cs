/// <summary>
/// Describes what a spending was for, reporting its SpendEventSourceType value's name as the
/// analytics source string.
/// </summary>
public class SpendEventSource : EventSource
{
    public SpendEventSourceType sourceType;

    public SpendEventSource(SpendEventSourceType sourceType)
    {
        this.sourceType = sourceType;
    }

    public override string GetSource()
    {
        return sourceType.ToString();
    }
}
