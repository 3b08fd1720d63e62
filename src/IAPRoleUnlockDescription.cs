using System.Xml.Linq;

/// <summary>
/// An IAP that unlocks a role (penguin), with the texts of its shop row and share post.
/// </summary>
public class IAPRoleUnlockDescription : IAPDescription
{
	/// <summary>
	/// Text keys: the offer's name, what it comes with, and the tip shown once unlocked.
	/// </summary>
	public string offerName;
	public string attachName;
	public string fullUnlockTip;

	/// <summary>
	/// Prefab of the unlocked role's icon.
	/// </summary>
	public string unlockIcon;

	/// <summary>
	/// Reads the attributes offerName, attachName, fullUnlockTip and unlockIcon.
	/// </summary>
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);

		offerName = ParseStringXmlAttribute(element, "offerName");
		attachName = ParseStringXmlAttribute(element, "attachName");
		fullUnlockTip = ParseStringXmlAttribute(element, "fullUnlockTip");
		unlockIcon = ParseStringXmlAttribute(element, "unlockIcon");
	}
}
