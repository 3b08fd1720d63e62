using UnityEngine;
using Utils;
using Powerups;

/// <summary>
/// Represents the menu element the player can tap to purchase an extra life.
/// </summary>
public class ExtraLifePopupMenuBuyButton : MenuElement {
  
  /// <summary>
  /// The cost icon container.
  /// </summary>
  public Transform costIconContainer;
  
  /// <summary>
  /// The cost label.
  /// </summary>
  public UILabel costLabel;
  
  /// <summary>
  /// Description for the in game extra life.
  /// </summary>
  public IngameExtraLifePowerupDescription inGameExtraLifeDescription;
  
  void Awake() {
    inGameExtraLifeDescription = DescriptionDatabase.FindDescription<IngameExtraLifePowerupDescription>(60014); 
  }
  
  void OnEnable() {
    // Shows only the first cost entry.
    MenuUtils.SetPrice(inGameExtraLifeDescription.cost.costs[0], costIconContainer, costLabel);
  }
  
  void OnClick() {
    // Ignore taps while more than one finger touches the screen
    if (Input.touchCount >1)
		return;
    // Set before the affordability check, so it also applies when the purchase is refused.
    MainGame.instance.ProtectSpeed = 5.0f;
    LocalPlayer localPlayer = MainController.instance.localPlayer;
    if (localPlayer.CanAffordItem(inGameExtraLifeDescription)) {
      localPlayer.PurchaseItem(inGameExtraLifeDescription, new SpendEventSource(SpendEventSourceType.IngameExtraLife));
      // The popup is deactivated before the game is told to continue.
      menuBase.Deactivate();
      MainGame.instance.OnExtraLifePopupCompleted();
			
			AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_CASH_REBIRTH_BUTTON);
			GameEventManager.instance.NotifyPurchasedIngameExtraLife();
    } else {
      // Display the alert for not enough resource
      inGameExtraLifeDescription.cost.GotoFirstNotEnoughMenu(menuBase);
    }
  }
}
