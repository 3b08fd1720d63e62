using Utils;

/// <summary>
/// Represents a menu element that the player can tap to buy the object.
/// </summary>
public class ClothingItemBuyButton : MenuElement {
  
  public ClothingItemEntry clothingItemEntry;

  #region MonoBehaviour methods

	void Awake () {
    // The search starts at the parent, so the entry must be an ancestor of this button.
    clothingItemEntry = transform.parent.gameObject.FindComponentInSelfAndParent<ClothingItemEntry>();
	}
	
  #endregion

  void OnClick() {
    clothingItemEntry.TryToPurchase();
  }
}
