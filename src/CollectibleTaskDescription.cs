using System.Xml.Linq;

/// <summary>
/// A challenge task of collecting count tokens in runs; tokenPrefab is the prefab of the token
/// pickups placed on the track while the task is on (the weekly challenge's first task).
/// </summary>
public class CollectibleTaskDescription : ChallengeTaskDescription
{
	public string tokenPrefab;
	public int count;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		tokenPrefab = ParseStringXmlAttribute(element, "tokenPrefab", null);
		count = ParseIntXmlAttribute(element, "count", 0);
	}

	public override ChallengeTask CreateChallengeTask()
	{
		return new CollectibleTask(this);
	}
}
