/*
 * Reads appId, secretKey and the loggin flag from XML attributes, and Init hands them to
 * Tapjoy.Init. CreateEventManager adds a TapjoyEventManager component to the given manager's game
 * object and returns it.
 */
using UnityEngine;
using System.Xml.Linq;

public class TapjoyAdProviderDescription : AdProviderDescription
{
	public string appId;

	public string secretKey;

	public bool loggin;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		appId = Description.ParseStringXmlAttribute(element, "appId", null);
		secretKey = Description.ParseStringXmlAttribute(element, "secretKey", null);
		loggin = Description.ParseBoolXmlAttribute(element, "loggin", false);
	}

	public override void Init()
	{
		Tapjoy.Init(appId, secretKey, loggin);
	}

	public override MonoBehaviour CreateEventManager(AdProviderEventManager eventManager)
	{
		return eventManager.gameObject.AddComponent<TapjoyEventManager>();
	}
}
