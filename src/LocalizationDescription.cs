using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// The texts of one language, keyed by text key. langId names the language in the game (what
/// LocalizationUtils.SetCurrentLanguage takes); langCode children list the device language codes
/// it stands for, e.g. "zh" or "en".
/// </summary>
public class LocalizationDescription : Description {
	public string langId;
	
	public string[] langCodes;
	
	public Dictionary<string, string> texts;
	
	/// <summary>
	/// Each "entry" child gives one text: its "key" attribute and its content. A key given twice
	/// keeps the later text.
	/// </summary>
	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		
		langId = ParseStringXmlAttribute(element, "langId");
		langCodes = ParseStringsFromChildXmlElement(element, "langCode");
		
		texts = new Dictionary<string, string>();
		foreach (XElement entryElement in element.Elements("entry")) {
			texts[ParseStringXmlAttribute(entryElement, "key")] = entryElement.Value;
		}
	}
}
