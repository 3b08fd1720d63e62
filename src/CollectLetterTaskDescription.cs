using System.Xml.Linq;

/// <summary>
/// A challenge task of collecting the letters of a word (the letters attribute) as letter
/// pickups in runs.
/// </summary>
public class CollectLetterTaskDescription : ChallengeTaskDescription
{
	public string letters;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		letters = ParseStringXmlAttribute(element, "letters", string.Empty);
	}

	public override ChallengeTask CreateChallengeTask()
	{
		return new CollectLetterTask(this);
	}
}
