using System.Xml.Linq;

/// <summary>
/// A time-limited pack offered in popups: at the start of a game, at its end (settlement), or as
/// an achievement pack. Its requirements hold the date window.
/// </summary>
public class IAPStarterPackDescription : IAPDescription
{
	public bool startInBeginGame;
	public bool startInGameSettlement;
	public bool achievement;

	/// <summary>
	/// Text key of what the pack holds.
	/// </summary>
	public string content;

	/// <summary>
	/// The IAP whose product the pack is priced against.
	/// </summary>
	public int linkedIAPId;

	/// <summary>
	/// Reads the attributes startInBeginGame, startInGameSettlement, achievement, content and
	/// linkedIAPId.
	/// </summary>
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);

		startInBeginGame = ParseBoolXmlAttribute(element, "startInBeginGame");
		startInGameSettlement = ParseBoolXmlAttribute(element, "startInGameSettlement");
		achievement = ParseBoolXmlAttribute(element, "achievement");
		content = ParseStringXmlAttribute(element, "content");
		linkedIAPId = ParseIntXmlAttribute(element, "linkedIAPId");
	}
}
