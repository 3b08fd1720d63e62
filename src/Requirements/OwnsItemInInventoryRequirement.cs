/*
 * Passes when the item with the XML "itemId" was collected in the current game or is owned by the
 * local player.
 */
using System.Xml.Linq;
using Requirements;

namespace Requirements {
	public class OwnsItemInInventoryRequirement : BradevioRequirement {

		public int itemDescriptionId = 0;
		public Description _itemDescription;
		/// <summary>
		/// Looks up the description only for a positive id and caches it. An id of 0 or less, or a
		/// failed lookup, gives null.
		/// </summary>
		public Description itemDescription {
			get {
				if (itemDescriptionId > 0 && _itemDescription == null) {
					_itemDescription = DescriptionDatabase.FindDescription(itemDescriptionId);
				}

				return _itemDescription;
			}
		}

		public OwnsItemInInventoryRequirement() {
		}


		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			itemDescriptionId = ParseIntXmlAttribute(element, "itemId", 0);
		}

		protected override bool IsSatisfiedWithLevelContext(LevelContext levelContext) {
			// Checks the raw id, not the itemDescription property, so it never triggers a database
			// lookup.
			return MainGame.instance.HasCollectedItem(itemDescriptionId) || MainController.instance.localPlayer.OwnsItem(itemDescriptionId);
		}
	}
}
