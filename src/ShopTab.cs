using UnityEngine;
using Utils;

/// <summary>
/// Abstract class representing the menu element that displays the shop tabs.
/// </summary>
public abstract class ShopTab : TabbedPanelMenuTab {

  /// <summary>
  /// Creates the menu elements for the children under the specified grid transform.
  /// </summary>
  public abstract void CreateEntries(Transform gridTransform);
  
  /// <summary>
  /// Gets the lowest index for the ResourceType from this ShopTab. The lowest index is used for
  /// sorting the tab in the shop. 
  /// </summary>
  public virtual int GetLowestIndex(ResourceType resourceType)
  {
    // The default lowest index is 0 for every resource type; subclasses override it to change tab
    // order.
    return 0;
  }
}
