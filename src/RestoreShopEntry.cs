using UnityEngine;
using Utils;

/// <summary>
/// Represents a menu element used to restore the shop and provides the restore functionality
/// </summary>
public class RestoreShopEntry : MenuElement {
  /// <summary>
  /// The IAPDescription
  /// </summary>
  public IAPDescription iapDescription;
  
  /// <summary>
  /// The label that displays the name
  /// </summary>
  public UILabel nameLabel;

  /// <summary>
  /// The container that holds the item icon
  /// </summary>
  public Transform iconContainer;

  /// <summary>
  /// Called after the instance is enabled.
  /// </summary>
  private void OnEnable()
  {
    // Subscribe to the ItemAddedEvent so that we can destroy this shop restore entry when the iap item is added to the player inventory
    MainController.instance.localPlayer.ItemAddedEvent += OnItemAdded;
  }

  /// <summary>
  /// Gets the ItemDescription
  /// </summary>
  public ItemDescription itemDescription {
    // Only the first item description is used; an IAP with an empty itemDescriptions list throws
    // here.
    get { return iapDescription.itemDescriptions[0]; }
  }

  /// <summary>
  /// Sets the IAPDescription that will be restored with this entry.
  /// </summary>
  public void SetIAP(IAPDescription iapDescription)
  {
    // Refresh reads iapDescription, so it must be assigned before the call.
    this.iapDescription = iapDescription;
    Refresh();
  }
  
  /// <summary>
  /// Refreshes the UI elements
  /// </summary>
  public void Refresh()
  {
    // Replace the icon
    GameObjectUtils.DestroyAllChildren(iconContainer);
    // The icon may be null, in which case no layer change is applied and the container stays
    // empty.
    GameObject itemIcon = iapDescription.CreateIcon(iconContainer);
    if (itemIcon != null) {
      GameObjectUtils.SetLayerRecursively(itemIcon, MainController.instance.GetUILayer());
    }

    // The "item" replacement must be set before the "RestoreItem" lookup so the name is
    // substituted into that text.
    LocalizationUtils.SetReplacementText("item", LocalizationUtils.Get(itemDescription.name));
    nameLabel.text = LocalizationUtils.Get("RestoreItem");
  }

  /// <summary>
  /// Adds event listeners
  /// </summary>
  void AddListeners()
  {
    // Listeners are added on each click rather than on enable, so they are only live while a
    // restore is in progress.
    IAPManager.purchaseManager.restorePurchaseSuccessful += OnRestorePurchaseSuccessful;
    IAPManager.purchaseManager.restorePurchaseFailed += OnRestorePurchaseFailed;
  }

  /// <summary>
  /// Removes the event listeners
  /// </summary>
  void RemoveListeners()
  {
    IAPManager.purchaseManager.restorePurchaseSuccessful -= OnRestorePurchaseSuccessful;
    IAPManager.purchaseManager.restorePurchaseFailed -= OnRestorePurchaseFailed;
  }

  /// <summary>
  /// Called when the instance is disabled
  /// </summary>
  void OnDisable()
  {
    RemoveListeners();

    // Unsubscribe from the ItemAddedevent
    MainController.instance.localPlayer.ItemAddedEvent -= OnItemAdded;
  }

  /// <summary>
  /// Called when the menu element has been pressed
  /// </summary>
  public void OnClick()
  {
    // Add listeners
    AddListeners();
    
    // Show loading overlay while were waiting for restore to finish
    menuBase.uiController.ShowLoadingOverlay();
    
    // Restore purchases
    IAPManager.instance.RestorePurchases();
  }

  /// <summary>
  /// Called when the player has acquired an item
  /// </summary>
  void OnItemAdded(Item.BaseItem item, int count)
  {
    // Only the matching item removes this entry; other items added during the same restore are
    // ignored.
    if (iapDescription != null && item.description.id == iapDescription.id) {
      // Unsubscribing before DestroyImmediate keeps the player's event from holding a handler on a
      // destroyed object.
      MainController.instance.localPlayer.ItemAddedEvent -= OnItemAdded;
      // The grid is looked up before destruction because the transform is unusable afterwards.
      UIGrid grid = GameObjectUtils.FindComponentInParent<UIGrid>(transform);
      // DestroyImmediate removes the child at once, so Reposition below lays out the grid without
      // the gap.
      GameObject.DestroyImmediate(gameObject);
      if (grid != null) {
        grid.Reposition();
      }
    }
  }

  /// <summary>
  /// Called when a restore of purchased IAP succeeded
  /// </summary>
  void OnRestorePurchaseSuccessful(PurchaseReceipt receipt)
  {
    // Success and failure both remove the listeners and hide the overlay, so the overlay is hidden
    // whichever event arrives.
    RemoveListeners();
    menuBase.uiController.HideLoadingOverlay();
  }
  
  /// <summary>
  /// Called when a restore of purchased IAP failed
	/// </summary>
  void OnRestorePurchaseFailed(string message)
  {
    RemoveListeners();
    menuBase.uiController.HideLoadingOverlay();
  }
}
