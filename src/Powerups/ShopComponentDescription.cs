/*
 * Keeps a shop description text from the XML "description" attribute, null when absent;
 * CreateComponent returns null, so no runtime item component is made.
 */
using System.Xml.Linq;
using Item;

namespace Powerups {
	public class ShopComponentDescription : ItemComponentDescription {
		public string description;

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			description = ParseStringXmlAttribute(element, "description", null);
		}

		public override ItemComponent CreateComponent() {
			return null;
		}
	}

}
