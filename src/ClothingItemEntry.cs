using UnityEngine;
using Utils;

/// <summary>
/// Represents a menu element to represent one of the objects in the grid that the player can select.
/// </summary>
public class ClothingItemEntry : MenuElement {
  
  /// <summary>
  /// The object description.
  /// </summary>
  public ClothingItemDescription clothingItemDescription;
  
  /// <summary>
  /// The sprite that is used when the item is selected.
  /// </summary>
  public string selectedSprite = "PowerupContainerSelected";
  
  /// <summary>
  /// The sprite that is used for the background when the player is previewing the item.
  /// </summary>
  public string previewSprite = "PowerupContainerPreview";
  
  /// <summary>
  /// The name label.
  /// </summary>
  public UILabel nameLabel;

  /// <summary>
  /// The cost label.
  /// </summary>
  public UILabel costLabel;

  /// <summary>
  /// The buy button.
  /// </summary>
  public GameObject buyButton;

  /// <summary>
  /// The lock icon.
  /// </summary>
  public GameObject lockIcon;
  
  /// <summary>
  /// The clothing item icon container.
  /// </summary>
  public Transform iconContainer;
  
  /// <summary>
  /// The sprite container.
  /// </summary>
  public UISprite buttonBackgroundSprite;
  
  public AudioClip buyAudioClip;

  public AudioClip selectAudioClip;

  public AudioClip cancelAudioClip;
  
  /// <summary>
  /// The customization menu controller. This is the same as in uiController.customizationMenu.
  /// </summary>
  private CustomizationMenu _customizationMenu;
  
  /// <summary>
  /// The default background sprite.
  /// </summary>
  private string defaultBackgroundSprite;
  
  /// <summary>
  /// The local player.
  /// </summary>
  LocalPlayer localPlayer;

  #region MonoBehaviour methods

  /// <summary>
  /// Caches the sprite name set in the prefab, so it must not already be the selected or preview
  /// sprite.
  /// </summary>
  void Awake () {
    localPlayer = MainController.instance.localPlayer;
    defaultBackgroundSprite = buttonBackgroundSprite.spriteName;
    // The buy button starts hidden and is shown only while previewing.
    SetBuyButtonActive(false);
  }
  
  // Refresh on enable because scene objects are created after menu elements
  public void OnEnable() {
    // Refreshing on enable picks up scene objects such as the selected penguin that exist only
    // after creation.
    Refresh();
  }

  /// <summary>
  /// Gets the customization menu.
  /// </summary>
  public CustomizationMenu customizationMenu {
    get {
      if (this._customizationMenu == null) {
        // The lookup is cached on the first successful find and retried while it returns null.
        this._customizationMenu = transform.parent.gameObject.FindComponentInSelfAndParent<CustomizationMenu>();
      }
      return this._customizationMenu;
    }
  }
  #endregion

  #region public methods

  /// <summary>
  /// Sets the clothing item description.
  /// </summary>
  /// <param name="clothingItemDescription">Object item description.</param>
  public void SetClothingItemDescription(ClothingItemDescription clothingItemDescription) {
    this.clothingItemDescription = clothingItemDescription;
    
    // Refresh UI
    Refresh();
  }

  /// <summary>
  /// Refreshes the entry.
  /// </summary>
  public void Refresh() {
    if (this.clothingItemDescription != null) {
      // Set header label
      this.nameLabel.text = LocalizationUtils.Get(clothingItemDescription.name);
  
      // Set cost label
      this.costLabel.text = this.clothingItemDescription.cost.GetCoinCost().ToString();
  
      // Setup ClothingItemIcon Game object
      this.iconContainer.DestroyAllChildren();
      GameObject iconGameObject = GameObjectDatabase.instance.InstantiateGameObject(clothingItemDescription.iconName);
      // A missing icon leaves the container empty.
      if (iconGameObject != null) {
        iconGameObject.transform.AttachGameObjectToParent(this.iconContainer, true);
      }
      
      // Setup background sprite
      if (this.IsSelected()) {
        SetButtonBackgroundSprite(selectedSprite);
      } else {
        SetButtonBackgroundSprite(defaultBackgroundSprite);
      }   
      
      // Setup lock
      RefreshLock ();
    }
  }

  public void RefreshLock () {
    if (!localPlayer.OwnsItem (clothingItemDescription)) {
      // An unowned item shows the lock only when the selected penguin is locked.
      lockIcon.SetActive (PlayerSelectionScene.instance.IsSelectedPenguinLocked ());
    } else {
      lockIcon.SetActive (false);
    }
  }

  /// <summary>
  /// Tries to select the object. If the player does not own the object, the object will not be selected.
  /// </summary>
  /// <returns><c>true</c>, if the item was selected, <c>false</c> otherwise.</returns>
  public bool TryToSelect() {
    // Selecting an already used item returns false and leaves the state untouched.
    if (!IsSelected()) {
      Item.BaseItem selectedClothingItem = localPlayer.FindItem(clothingItemDescription);
      // Only owned items are found, so unowned items cannot be selected.
      if (selectedClothingItem != null) {
        // Only one item may be worn at a time, so the previous selection is cancelled first.
        ClothingItemEntry previouslySelectedEntry = this.customizationMenu.GetSelectedClothingItemEntry();
        if (previouslySelectedEntry != null) {
          previouslySelectedEntry.Cancel();
        }
        
        this.customizationMenu.CancelPreviewingClothingItem();
        // The item is marked used before refreshing the parts so the refresh shows it.
        localPlayer.AddUsedItem(selectedClothingItem);
        
        // This will also equip all the game play items
        this.customizationMenu.RefreshSelectedPenguinParts();
        SetButtonBackgroundSprite(selectedSprite);
        
        return true;
      }
    }
    return false;
  }
  
  /// <summary>
  /// Determines whether this object is selected.
  /// </summary>
  /// <returns><c>true</c> if this instance is selected; otherwise, <c>false</c>.</returns>
  public bool IsSelected() {
    // The selection state lives in the player's used items, not in this entry.
    return localPlayer.IsItemUsed(clothingItemDescription);
  }
  
  
  /// <summary>
  /// Determines whether the object is affordable.
  /// </summary>
  /// <returns><c>true</c> if object is affordable; otherwise, <c>false</c>.</returns>
  public bool IsAffordable() {
    return localPlayer.CanAffordItem(clothingItemDescription);
  }

  public bool CanPurchase () {
    // Affordability alone is not enough; already owned items cannot be bought again.
    return IsAffordable () && !localPlayer.OwnsItem (clothingItemDescription);
  }

  /// <summary>
  /// Tries to purchase the object.
  /// </summary>
  /// <returns><c>true</c>, if purchase was successful, <c>false</c> otherwise.</returns>
  public bool TryToPurchase() {
    // TryToPurchase checks only affordability, not ownership, unlike CanPurchase.
    if (IsAffordable()) {
      Item.BaseItem item = clothingItemDescription.CreateItem();
      if (localPlayer.PurchaseItem(item, new SpendEventSource(SpendEventSourceType.Others))) {
        // A successful purchase also equips the item and clears the preview state.
        TryToSelect();
        SetBuyButtonActive(false);

        if (this.buyAudioClip != null) {
          NGUITools.PlaySound(this.buyAudioClip);
        }

        return true;
      }
    }
    
    return false;
  }
  
  #endregion
  
  #region MenuElement methods

  /// <summary>
  /// Called after the instance has been clicked.
  /// </summary>
  public void OnClick() {
    // A click cycles the item: selected or previewing cancels, owned selects, and otherwise it is
    // previewed.
    if (IsSelected()) {  
      // Deselect the object.
      this.customizationMenu.CancelPreviewingClothingItem();
      Cancel();

      if (this.cancelAudioClip != null) {
        NGUITools.PlaySound(this.cancelAudioClip);
      }
    } else if (IsPreviewing()) {
      Cancel();

      if (this.cancelAudioClip != null) {
        NGUITools.PlaySound(this.cancelAudioClip);
      }
    } else if (localPlayer.OwnsItem(clothingItemDescription)) {
      // Select the object
      if (TryToSelect() && this.selectAudioClip != null) {
        NGUITools.PlaySound(this.selectAudioClip);
      }
    } else {
      // Preview the object
      this.customizationMenu.CancelPreviewingClothingItem();
      
      SelectionPenguinController penguinController = PlayerSelectionScene.instance.selectedPenguinController;
      ClothingItemEntry selectedEntry = this.customizationMenu.GetSelectedClothingItemEntry();
      if (selectedEntry != null) {
        // Hides the worn item's parts so the previewed parts are not drawn over them.
        penguinController.SetPenguinPartsVisible(selectedEntry.clothingItemDescription.partNames, false);
      }
      
      penguinController.SetPenguinPartsVisible(this.clothingItemDescription.partNames, true);
      
      // The buy button appears only during a preview, and only for an unlocked penguin.
      SetBuyButtonActive(true);
      SetButtonBackgroundSprite(previewSprite);

      if (this.selectAudioClip != null) {
        NGUITools.PlaySound(this.selectAudioClip);
      }
    }
  }

  /// <summary>
  /// Cancels the selection or preview.
  /// </summary>
  public void Cancel() {
    // Selection takes precedence: a selected item is unequipped rather than un-previewed.
    if (IsSelected()) {
      MainController.instance.localPlayer.RemoveUsedItem(this.clothingItemDescription);
      customizationMenu.RefreshSelectedPenguinParts();
      SetButtonBackgroundSprite(defaultBackgroundSprite);
    } else if (IsPreviewing()) {
      SetBuyButtonActive(false);
      customizationMenu.RefreshSelectedPenguinParts();
      SetButtonBackgroundSprite(defaultBackgroundSprite);
    }
  }
  
  /// <summary>
  /// Determines whether this instance is previewing item.
  /// </summary>
  /// <returns><c>true</c> if this instance is previewing; otherwise, <c>false</c>.</returns>
  public bool IsPreviewing() {
    // The preview state is stored only as the background sprite name, so changing the sprite
    // changes the state.
    return this.buttonBackgroundSprite.spriteName == previewSprite;
  }

	#endregion
  
  #region private methods
  
  /// <summary>
  /// Sets the button background sprite.
  /// </summary>
  /// <param name="spriteName">Sprite name.</param>
  private void SetButtonBackgroundSprite(string spriteName) {
    this.buttonBackgroundSprite.spriteName = spriteName;
    // Resizes the sprite to the native size of the new sprite.
    this.buttonBackgroundSprite.MakePixelPerfect();
  }
  
  /// <summary>
  /// Sets the buy button active.
  /// </summary>
  /// <param name="active">If set to <c>true</c> active.</param>
  private void SetBuyButtonActive(bool active) {
    if (active) {
      // A locked penguin never shows the buy button, even when activation is requested.
      if (!PlayerSelectionScene.instance.IsSelectedPenguinLocked ()) {
        this.buyButton.SetActive(active);
      }
    } else {
      // Deactivation ignores the lock state.
      this.buyButton.SetActive(false);
    }
  }
  #endregion
}
