using Utils;

/// <summary>
/// Represents a shop entry that contains a IAPRoleUnlockDescription
/// </summary>
public class RoleUnlockEntry : IAPShopEntry {
  /// <summary>
  /// The label that displays the offer name
  /// </summary>
  public UILabel offerNameLabel;
  
  /// <summary>
  /// The label that displays what the offer gets attached to
  /// </summary>
  public UILabel attachLabel;
  
  public UnityEngine.GameObject icon;
  
  /// <summary>
  /// Gets the IAPRoleUnlockDescription
  /// </summary>
  public IAPRoleUnlockDescription iapRoleUnlockDescription {
    // Returns null when the description is not an IAPRoleUnlockDescription, and
    // RefreshItemSpecificUI then throws.
    get { return iapDescription as IAPRoleUnlockDescription; }
  }

  public CashPackDescription cashPackDescription {
    // Uses the first item description only; null if it is not a CashPackDescription.
    get { return iapDescription.itemDescriptions[0] as CashPackDescription; }
  }

  /// <summary>
  /// Refreshes UI that is specific to the IAPRoleUnlockDescription
  /// </summary>
  public override void RefreshItemSpecificUI()
  {
    offerNameLabel.text = LocalizationUtils.Get(iapRoleUnlockDescription.offerName);
    attachLabel.text = LocalizationUtils.Get(iapRoleUnlockDescription.attachName);
  }
  
  public override void RefreshPrice()
  {
    // The icon is hidden after the base refresh so any icon state the base sets is overridden.
    base.RefreshPrice();
    icon.SetActive(false);
  }
}
