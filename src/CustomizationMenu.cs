using UnityEngine;
using Utils;
using System.Collections.Generic;

/// <summary>
/// Represents a menu which the player can use to select the item for the game.
/// </summary>
public class CustomizationMenu : MonoBehaviour {
  
  /// <summary>
  /// The clothing item button prefab.
  /// </summary>
  public GameObject clothingItemButtonPrefab;
  
  /// <summary>
  /// The grid where all the clothing items will go into.
  /// </summary>
  private UIGrid grid;
  
  /// <summary>
  /// The draggable panel.
  /// </summary>
  private UIDraggablePanel draggablePanel;
  
  /// <summary>
  /// The penguin selection menu controller. This can also be obtained from uiController.penguinSelectionMenu.
  /// </summary>
  private PenguinSelectionMenu _penguinSelectionMenu;
  
  /// <summary>
  /// Indicates whether this MonoBehaviour's Start method has been called.
  /// </summary>
  private bool started = false;
  
  /// <summary>
  /// The clothing items.
  /// </summary>
  private ClothingItemEntry[] clothingItemEntries;

  /// <summary>
  /// The controller of the currently selected penguin.
  /// </summary>
  public SelectionPenguinController selectedPenguinController;
  
  /// <summary>
  /// Gets the penguin selection menu.
  /// </summary>
  public PenguinSelectionMenu penguinSelectionMenu {
    get {
      if (this._penguinSelectionMenu == null) {
        this._penguinSelectionMenu = this.GetComponent<PenguinSelectionMenu>();
      }
      return this._penguinSelectionMenu;
    }
  }
  
  #region MonoBehaviour methods
  
  /// <summary>
  /// Called before the first frame.
  /// </summary>
  void Start () {
    // The panel and grid are looked up among children, so they must exist in the hierarchy at
    // Start.
    this.draggablePanel = GetComponentInChildren<UIDraggablePanel>();
    this.grid = GetComponentInChildren<UIGrid>();
    
    // Setup draggable panel clipping to the screen width.
    UIPanel draggablePanelUIPanel = draggablePanel.GetComponent<UIPanel>();
    NGUIUtils.SetUIPanelClippingWidthToScreenWidth(draggablePanelUIPanel);
    
    this.SetSelectedPenguinDescription(PlayerSelectionScene.instance.selectedPenguinDescription);
    // Marks Start as done so OnEnable rebuilds only after the grid references exist.
    started = true;
  }
  /// <summary>
  /// Called when the instance is enabled.
  /// </summary>
  void OnEnable() {
    // The first enable runs before Start, when grid is still null, so the rebuild is skipped and
    // Start does it.
    if (started) {
      this.SetSelectedPenguinDescription(PlayerSelectionScene.instance.selectedPenguinDescription);
    }
    PlayerSelectionScene.instance.penguinSelectEvent += OnPenguinSelectEvent;
  }
  
  /// <summary>
  /// Called when the instance is disabled.
  /// </summary>
  void OnDisable() {
    // Restores the worn parts so a preview does not remain visible after the menu closes.
    this.RefreshSelectedPenguinParts();
    PlayerSelectionScene.instance.penguinSelectEvent -= OnPenguinSelectEvent;
  }
  #endregion
  #region events
  /// <summary>
  /// Called when a penguin is selected in the PlayerSelectionScene.
  /// </summary>
  private void OnPenguinSelectEvent(PenguinDescription penguinDescription) {
    this.SetSelectedPenguinDescription(penguinDescription);
  }
  #endregion
  #region selection 

  /// <summary>
  /// Sets the selected player.
  /// </summary>
  /// <param name="selectedPenguinDescription">Selected penguin description.</param>
  public void SetSelectedPenguinDescription(PenguinDescription selectedPenguinDescription) {
    // Only one object can be previewing at a time. (selected is free).
    CancelPreviewingClothingItem();
    
    // The controller is refreshed before any entry is created or cancelled so they act on the
    // current penguin.
    this.selectedPenguinController = PlayerSelectionScene.instance.selectedPenguinController;
    
    // Destroy previous objects

    grid.transform.DestroyAllChildrenImmediate();
    
    // Get the clothing items for this type of penguin.
    List<ClothingItemDescription> clothingItemDescriptions 
      = ClothingItemDatabase.GetClothingItemDescriptionsForPenguin(selectedPenguinDescription.id);
    
    // Add the entries to the grid.
    this.clothingItemEntries = new ClothingItemEntry[clothingItemDescriptions.Count];
    // One entry per description; an empty list leaves the grid empty.
    for (int i=0; i<clothingItemDescriptions.Count; i++) {
      GameObject itemEntryGameObject = GameObjectUtils.InstantiateGameObject(this.clothingItemButtonPrefab, grid.transform);
			ClothingItemEntry itemEntry = itemEntryGameObject.GetComponent<ClothingItemEntry>();
      itemEntry.SetClothingItemDescription(clothingItemDescriptions[i]);
      this.clothingItemEntries[i] = itemEntry;
    }
    
    // Re position the grid
    ResetPosition();
  }

  /// <summary>
  /// Refreshes only the lock icons; entries are not rebuilt.
  /// </summary>
  void OnPenguinUnlocked (PenguinDescription penguinDescription) {
    if (this.clothingItemEntries != null) {
      foreach (ClothingItemEntry clothingItemEntry in this.clothingItemEntries) {
        clothingItemEntry.RefreshLock ();
      }
    }
  }
  
  #endregion

  #region public methods

  /// <summary>
  /// Resets the position.
  /// </summary>
  public void ResetPosition() {
    // The grid is laid out before the panel is reset so the scroll position uses the new content
    // bounds.
    grid.Reposition();
    draggablePanel.ResetPosition();
  }
  
  /// <summary>
  /// Refreshes the equipped items.
  /// </summary>
  public void RefreshSelectedPenguinParts() {
    selectedPenguinController.RefreshPenguinParts();
  }
  
  /// <summary>
  /// Gets the object that is being previewed.
  /// </summary>
  public ClothingItemEntry GetPreviewingClothingItemEntry() {
    if (this.clothingItemEntries != null) {
      foreach (ClothingItemEntry entry in this.clothingItemEntries) { 
        if (entry.IsPreviewing()) {
          return entry;
        }
      }
    }
    return null;
  }

  public ClothingItemEntry GetSelectedClothingItemEntry () {
    // Unlike the preview lookup, this throws if called before the entries array exists.
    foreach (ClothingItemEntry entry in this.clothingItemEntries) { 
      if (entry.IsSelected()) {
        return entry;
      }
    }
    return null;
  }

  public void CancelPreviewingClothingItem() {
    ClothingItemEntry previewingClothingItemEntry = GetPreviewingClothingItemEntry();
    if (previewingClothingItemEntry != null) {
      previewingClothingItemEntry.Cancel();
    }
  }
  
  public void DeselectSelectedClothingItem() {
    ClothingItemEntry selectedClothingItemEntry = GetSelectedClothingItemEntry();
    if (selectedClothingItemEntry != null) {
      selectedClothingItemEntry.Cancel();
    }
  }
  #endregion
}
