/*
 * Shows the in-shop powerups as buttons in a scrollable grid while a penguin is being chosen, and
 * collects the ones the player has selected for the next game. Unity calls the first OnEnable
 * before Start, and the started flag skips that call. Start then calls OnEnable itself. Each later
 * enable rebuilds the grid and subscribes to the scene's penguin select event, and OnDisable
 * undoes both. Picking a penguin closes this menu and opens the penguin selection menu.
 */
using UnityEngine;

public class BoosterSelectionMenu : MenuElement
{
    public GameObject powerupShopButton;
    public UIGrid grid;
    public UIDraggablePanel draggablePanel;
    public GameObject rightButton;
    public GameObject leftButton;
    public GameObject doubleMoneyButton;
    public GameObject tipLabel;
    
    private bool started = false;
    
    private void Start()
    {
		started = true; 
        UIPanel uiPanel = GetComponent<UIPanel>();
        // Widens the panel's clipping area to the screen width so the grid can scroll across the
        // whole screen.
        Utils.NGUIUtils.SetUIPanelClippingWidthToScreenWidth(uiPanel);
        OnEnable();
    }
    
    private void OnEnable()
    {
        if ( started && PenguinSelectionCamera.instance != null )
        {
            PenguinSelectionCamera.instance.SetCameraEnabled(true);
            RefreshEntries();
            RefreshLeftRightButtons();
            // Every enable adds one more handler, so the matching removal in OnDisable is needed
            // to keep a single subscription.
            PlayerSelectionScene.instance.penguinSelectEvent += OnPenguinSelectEvent;
            //标识玩家是否玩游戏了
            if(BradevioMainController.instance.HasPlayedAtLeastOneGame())
            {
            	//双倍可用
            	if(MainController.instance.HaveCoinDoubler)
            	{
            		// The double-money offer is shown only after at least one game has been played
            		// and while the coin doubler is not owned; in every other case it is hidden.
            		doubleMoneyButton.SetActive(false);
            	}else
            	{
            		doubleMoneyButton.SetActive(true);
            	}
            }else
            {
            	doubleMoneyButton.SetActive(false);
            }
        }
    }
    
    private void OnDisable()
    {
        if ( PenguinSelectionCamera.instance != null )
        {
            PenguinSelectionCamera.instance.SetCameraEnabled(false);
        }
        if ( PlayerSelectionScene.instance != null )
        {
            PlayerSelectionScene.instance.penguinSelectEvent -= OnPenguinSelectEvent;
        }
        
        // Without this, the next RefreshEntries would add a second set of buttons next to the old
        // ones.
        Utils.GameObjectUtils.DestroyAllChildren(grid.transform);
    }

    private void OnPenguinSelectEvent(PenguinDescription penguinDescription)
    {
        menuBase.Deactivate();
        Menus.instance.penguinSelectionMenu.menuBase.Activate();
    }
    
    public void RefreshEntries()
    {
        Powerups.PowerupDescription[] powerupDescriptions = PowerupGenerator.GetInShopPowerupDescriptions();
        // The tutorial flag defaults to true. While it is set, no buttons are created and the tip
        // stays hidden, so the grid stays empty.
        bool enableTutorial = Prefs.GetBool("tutorial",true);
		if (enableTutorial) 
		{
			tipLabel.SetActive(false);
		}else
		{
			tipLabel.SetActive(true);
	        for (int i = 0; i < powerupDescriptions.Length; ++i)
	        {
	            // Each button is built in its own try, so a description that fails is only logged
	            // and the rest are still added.
	            try
	            { 
	                GameObject buttonGameObject = Utils.GameObjectUtils.InstantiateGameObject(powerupShopButton, grid.transform);
	                PowerupShopButton powerupButton = buttonGameObject.GetComponent<PowerupShopButton>();
	                powerupButton.parentShopPanel = this;
	                powerupButton.SetPowerupDescription(powerupDescriptions[i]);
	            }
	            catch(System.Exception ex)
	            {
	                Debug.Log("powerupDescriptions" + i + ex.ToString());
	            }
	        }
		}
        // Runs in both branches, so the grid layout and the scroll position are reset even when
        // the grid is empty.
        ResetPosition();
    }
    
    public void ResetPosition()
    {
        grid.Reposition();
        draggablePanel.ResetPosition();
    }
    
    public void DeselectAllPowerups()
    {
        // GetComponentsInChildren without its includeInactive argument returns only buttons on
        // active objects.
        PowerupShopButton[] powerupShopButtons = GetComponentsInChildren<PowerupShopButton>();
        foreach(PowerupShopButton button in powerupShopButtons)
        {
            if ( button.IsSelected() )
            {
                button.Cancel();
            }
        }
    }

    public void RefreshSelectedPowerups()
    {
        // The list is cleared first so that it holds exactly the buttons selected now, in child
        // order.
        MainGame.preselectedPowerups.Clear();
        PowerupShopButton[] powerupShopButtons = GetComponentsInChildren<PowerupShopButton>();
        foreach(PowerupShopButton button in powerupShopButtons)
        {
            if ( button.IsSelected() )
            {
                MainGame.preselectedPowerups.Add(button.powerupDescription);
            }
        }        
    }
    
    private void RefreshLeftRightButtons()
    {
        // Arrow buttons are shown only when the selection scene has more penguins in that
        // direction.
        rightButton.SetActive(PlayerSelectionScene.instance.HasMorePenguinToTheRight());
        leftButton.SetActive(PlayerSelectionScene.instance.HasMorePenguinToTheLeft());
    }
}
