/*
 * Drives the penguin selection screen. It follows the penguin picked in the selection scene and
 * checks whether the local player owns it, then switches between the play, buy and coin-shop
 * buttons, the upgrade panel, the default stat text and the left and right arrows. While it is
 * enabled it listens to the scene's selection event and to the owned penguin's level-change event,
 * and it removes both on disable. Update advances the owned penguin's energy every frame and
 * animates the heart icons when the energy changes. Enabling the menu also turns on the selection
 * camera, shows or preloads an interstitial ad, and reveals the objects meant to appear only after
 * a first game.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class PenguinSelectionMenu : MenuElement 
{
	public GameObject upgradePanel;
	public StatUpgradeEntry[] statUpgradeEntries;
	public LevelUpgradeButton levelUpgradeButton;
	
	public GameObject defaultStatPanel;
	public Transform defaultStatIconContainer;
	public UILabel defaultStatLabel;
	
	public GameObject energyPanel;
	public GameObject[] energyIcons;
	public UILabel energyTimerLabel;
	
	public BuyPenguinButton buyPenguinButton;
	public BuyPenguinCoinShopButton buyPenguinCoinShopButton;
	public GameObject playButton;
	
	public GameObject rightButton;
	public GameObject leftButton;
	
	public MerchandisingSlot merchandisingSlot;
	
	private PenguinDescription selectedPenguinDescription;
	private PenguinItem selectedPenguinItem;
	/// <summary>
	/// Energy count the hearts last showed; Update compares it with the item's live energy to
	/// decide when to redraw and animate.
	/// </summary>
	private int penguinEnergy{ get; set; }
	
	
	/// <summary>
	/// Set in Start. OnEnable does nothing until then, and Start calls OnEnable by hand, so the
	/// first real enable runs after every Awake.
	/// </summary>
	private bool started;
	
	private ShowPopups showPopups;

	public GameObject[] showAfterOneGame;
	
	/// <summary>
	/// False only on the first enable; it decides between showing and updating the starter pack
	/// popup.
	/// </summary>
	bool isActivated;

	void Awake()
	{
		// The popup queue lives on this object, so its enable and disable follow this menu's.
		showPopups = gameObject.AddComponent<ShowPopups>();
	}
	
	private void OnDestroy()
	{
		Destroy(showPopups);
	}
	
	private void OnEnable()
	{
		if(started)
		{
			// Syncs to the scene's current selection before subscribing, so a change made while
			// the menu was hidden is picked up.
			SetSelectedPenguinDescription(PlayerSelectionScene.instance.selectedPenguinDescription);
			PlayerSelectionScene.instance.penguinSelectEvent += OnPenguinSelectEvent;
			if(PenguinSelectionCamera.instance != null)
			{
				PenguinSelectionCamera.instance.SetCameraEnabled(true);
			}
			
			
			// If an ad is ready but interstitials are disabled or the preload requirements fail,
			// nothing is shown and nothing is preloaded.
			if(InterstitialAdManager.IsReadyToShow())
			{
				if(!(BradevioMainController.instance.disableInterstitialAd) && (InterstitialAdManager.ArePreloadedAdRequirementsSatisfied()))
				{
					// Subscribed before Show so the dismiss callback is not missed; OnDisable
					// removes it.
					InterstitialAdManager.AdDismissedEvent += OnAdDismissedEvent;
					InterstitialAdManager.Show();
				}
			}
			else
			{
				PreloadInterstitialAd();
			}
			
            bool showAfterPlay = BradevioMainController.instance.HasPlayedAtLeastOneGame();
            foreach (GameObject gameObj in showAfterOneGame)
            {
				gameObj.SetActive(showAfterPlay);
				// The starter pack popup is opened on the first enable and only updated on later
				// ones.
				if(showAfterPlay && gameObj.name == "StarterPackPopup")
				{
					if(!isActivated)
						StarterPackPopupManager.instance.ShowStartPackPopup(StarterPackPopupPos.SPPP_STARTGAME);
					else
						StarterPackPopupManager.instance.UpdateStartPack(StarterPackPopupPos.SPPP_STARTGAME);
				}
            }
            isActivated = true;
        }
    }
	
	private void OnAdDismissedEvent()
	{
		PreloadInterstitialAd();
		// After one dismissed ad this flag is set, so later enables skip showing interstitials.
		BradevioMainController.instance.disableInterstitialAd = true;
	}
	
	private void PreloadInterstitialAd()
	{
		InterstitialAdManager.PreloadInterstitialAd(10001, false);
	}
	
	void OnDisable()
	{
		// While quitting, none of this runs: no unsubscribing, no camera toggle and no saving of
		// the last selected penguin.
		if(!MainController.instance.quit){
		PlayerSelectionScene.instance.penguinSelectEvent -= OnPenguinSelectEvent;
		if(PenguinSelectionCamera.instance != null)
		{
			PenguinSelectionCamera.instance.SetCameraEnabled(false);
		}
		InterstitialAdManager.AdDismissedEvent -= OnAdDismissedEvent;
		// Only an owned penguin is stored as last selected, the value StartButton and
		// LevelUpgradeButton read later.
		if(MainController.instance.localPlayer.OwnsItem(selectedPenguinDescription))
		{
			MainController.instance.localPlayer.lastSelectedPenguin = selectedPenguinDescription;
		}
		RemoveSelectedPenguinItem();
		// Clearing this makes the next enable's SetSelectedPenguinDescription treat the penguin as
		// a change and rebuild the panels, even when it is the same penguin.
		selectedPenguinDescription = null;
		}
	}
	
	void Start()
	{
		started = true;
		OnEnable();
	}
	
	void OnPenguinSelectEvent(PenguinDescription penguinDescription)
	{
		SetSelectedPenguinDescription(penguinDescription);
	}
	
	void OnPenguinLevelChangedEvent(PenguinItem penguinItem)
	{
		RefreshUpgradePanel();
	}
	
	public void SetSelectedPenguinDescription(PenguinDescription selectedPenguinDescription)
	{
		// Ignores null and the penguin already shown; a select event for the current penguin
		// causes no refresh.
		if(selectedPenguinDescription != null && this.selectedPenguinDescription != selectedPenguinDescription)
		{
			this.selectedPenguinDescription = selectedPenguinDescription;
			RefreshSelectedPenguinItem();
		}
	}

	/// <summary>
	/// Unlike SetSelectedPenguinDescription, this rebuilds even when the same penguin is passed
	/// again.
	/// </summary>
	public void MustSelectedPenguinDescription(PenguinDescription selectedPenguinDescription)
	{
		if(selectedPenguinDescription != null)
		{
			this.selectedPenguinDescription = selectedPenguinDescription;
			RefreshSelectedPenguinItem();
		}
	}
	
	void RefreshSelectedPenguinItem()
	{
		// Unhooks the previous item's level event first, so an earlier penguin can no longer
		// refresh this panel.
		RemoveSelectedPenguinItem();
		
		// Null when the player does not own the penguin; the refreshes below then offer buying and
		// hide the upgrade panel.
		selectedPenguinItem = MainController.instance.localPlayer.FindItem(selectedPenguinDescription) as PenguinItem;
		if(selectedPenguinItem != null)
		{
			selectedPenguinItem.LevelChangedEvent += OnPenguinLevelChangedEvent;
			// Resets the heart baseline to the current energy, so switching penguins plays no
			// change animation.
			penguinEnergy = selectedPenguinItem.energy;
		}

		RefreshBuyButton();
		RefreshUpgradePanel();
		RefreshDefaultStats();
		energyPanel.SetActive(false);
		RefreshLeftRightButtons();
	}
	
	void RemoveSelectedPenguinItem()
	{
		if(selectedPenguinItem != null)
		{
			selectedPenguinItem.LevelChangedEvent -= OnPenguinLevelChangedEvent;				
			selectedPenguinItem = null;
		}
	}
	
	void RefreshDefaultStats()
	{
		// Penguins without a default stat upgrade hide the panel. A named upgrade gets its
		// localized name and a space in front of the upgrade text.
		StatUpgradeDescription defaultStatUpgradeDescription = selectedPenguinDescription.levels.GetDefaultStatUpgradeDescription();
		if(defaultStatUpgradeDescription != null)
		{
			defaultStatPanel.SetActive(true);
			string upgradeText = defaultStatUpgradeDescription.GetUpgradeText();
			if(string.IsNullOrEmpty(defaultStatUpgradeDescription.name))
			{
				defaultStatLabel.text = upgradeText;
			}
			else
			{
				defaultStatLabel.text = Utils.LocalizationUtils.Get(defaultStatUpgradeDescription.name) + " " + upgradeText;
			}			
			
			// Old icons are cleared before the new one is created, so icons do not pile up across
			// selections.
			Utils.GameObjectUtils.DestroyAllChildren(defaultStatIconContainer);
			defaultStatUpgradeDescription.CreateIcon(defaultStatIconContainer);
		}
		else
		{
			defaultStatPanel.SetActive(false);
		}		
	}
	
	void RefreshBuyButton()
	{
		if(selectedPenguinItem == null)
		{
			playButton.SetActive(false);
			
			// For an unowned penguin, a purchasable one gets the direct buy button and any other
			// gets the coin shop button.
			if(selectedPenguinDescription.isPurchasable)
			{
				buyPenguinButton.gameObject.SetActive(true);
				buyPenguinButton.SetPenguinDescription(selectedPenguinDescription);
				buyPenguinCoinShopButton.gameObject.SetActive(false);
			}
			else
			{
				buyPenguinButton.gameObject.SetActive(false);
				buyPenguinCoinShopButton.gameObject.SetActive(true);
			}
		}
		else
		{
			playButton.SetActive(true);
			
			buyPenguinButton.gameObject.SetActive(false);
			buyPenguinCoinShopButton.gameObject.SetActive(false);
		}
		
		if(merchandisingSlot != null)
		{
			merchandisingSlot.ShowButton();
		}
	}
	
	void RefreshUpgradePanel()
	{
		// Only owned penguins have levels to upgrade.
		if(selectedPenguinItem == null)
		{
			upgradePanel.SetActive(false);
			return;
		}
		upgradePanel.SetActive(true);
		
		levelUpgradeButton.SetPenguinItem(selectedPenguinItem);
		
		foreach(StatUpgradeEntry statUpgradeEntry in statUpgradeEntries)
		{
			statUpgradeEntry.Refresh(selectedPenguinItem);
		}
	}
	
	void RefreshEnergy()
	{
		if(selectedPenguinItem == null)
		{
			StopAllCoroutines();
			energyPanel.SetActive(false);
		}
		else
		{
			selectedPenguinItem.UpdateEnergy(DateTimeManager.instance.Now);
			
			energyPanel.SetActive(true);
			RefreshEnergyIcons();
			RefreshEnergyTimerLabel();
		}
	}
	
	void RefreshEnergyIcons()
	{
		// Icons past maxEnergy are hidden, and the rest first show the old baseline. For example,
		// with 5 icons, a max of 3 and an old energy of 1: icon 0 is full, icons 1 and 2 are
		// empty, and icons 3 and 4 are hidden.
		for(int i = 0 ; i < energyIcons.Length ; i++)
		{
			if(i >= selectedPenguinItem.penguinDescription.maxEnergy)
			{
				energyIcons[i].SetActive(false);
			} 
			else
			{
				energyIcons[i].SetActive(true);
				if(i < penguinEnergy)
				{
					energyIcons[i].animation.Play("heart_full");
				}
				else
				{
					energyIcons[i].animation.Play("heart_empty");
				}
			}
		}
		
		// Stop anything that's going on, like refill animation
		StopAllCoroutines();
		// Coroutines cannot start on an inactive object, so the animation is skipped there, but
		// the baseline is still updated below.
		if (this.gameObject.activeSelf) 
		{
			StartCoroutine(AnimateEnergyChange(penguinEnergy));
		}
		// The coroutine has already received the old value, so updating the baseline here stops
		// Update from seeing the change again.
		penguinEnergy = selectedPenguinItem.energy;
	}
	
	/// <summary>
	/// Steps through the hearts 0.2 seconds apart. Going from 1 to 3 plays refill on icons 1 and 2;
	/// going from 3 to 1 plays empty on icon 2 and then icon 1.
	/// </summary>
	IEnumerator AnimateEnergyChange(int fromEnergy)
	{
		if(selectedPenguinItem.energy > fromEnergy)
		{
			for(int i = fromEnergy ; i < selectedPenguinItem.energy ; i++, fromEnergy++)
			{
				energyIcons[i].animation.Play("heart_refill");
				
				// Wait until animation ends to animate next energy
				yield return new WaitForSeconds(0.2f); 			
			}
		}
		else if(selectedPenguinItem.energy < fromEnergy)
		{
			for(int i = fromEnergy-1 ; i >= selectedPenguinItem.energy ; i--, fromEnergy--)
			{
				energyIcons[i].animation.Play("heart_empty");
				yield return new WaitForSeconds(0.2f); 			
			}
		}
		
		// Then the first empty heart, whose index equals the energy, shows charging while
		// regeneration runs below max.
		if(selectedPenguinItem.IsEnergyRegenerating() && selectedPenguinItem.energy < selectedPenguinItem.penguinDescription.maxEnergy)
		{
			energyIcons[selectedPenguinItem.energy].animation.Play("heart_charging");
		}
	}
	
	void RefreshEnergyTimerLabel()
	{
		if(selectedPenguinItem.IsEnergyRegenerating())
		{
			energyTimerLabel.gameObject.SetActive(true);
			
			// The time to the next point is formatted in hours, minutes or seconds and filled into
			// the localized text.
			float timeToNextEnergyRegen = selectedPenguinItem.GetTimeToNextEnergyRegen(DateTimeManager.instance.Now);
			string timeString = Utils.TimeUtils.GetTimeStringInHoursOrMinutesOrSeconds(timeToNextEnergyRegen, Utils.TimeUnitStringFormat.Short);
			Utils.LocalizationUtils.SetTempReplacementText("time", timeString);
			energyTimerLabel.text = Utils.LocalizationUtils.Get("MoreInTime");
		}
		else
		{
			energyTimerLabel.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Rebuilds for the same penguin, so one that was just bought is now found as owned and gets
	/// play and upgrade controls.
	/// </summary>
	public void OnPenguinUnlocked(PenguinDescription penguinDescription)
	{
		RefreshSelectedPenguinItem();
	}
	
	private void RefreshLeftRightButtons()
	{
		if(PlayerSelectionScene.instance != null)
		{
			rightButton.SetActive(PlayerSelectionScene.instance.HasMorePenguinToTheRight());
			leftButton.SetActive(PlayerSelectionScene.instance.HasMorePenguinToTheLeft());
		}
	}
	
	void Update()
	{
		
		if(selectedPenguinItem != null)
		{
			// Energy advances from the managed clock every frame, so regeneration shows while the
			// menu is open.
			selectedPenguinItem.UpdateEnergy(DateTimeManager.instance.Now);
			if(penguinEnergy != selectedPenguinItem.energy)
			{
				RefreshEnergyIcons();
			}
			// The countdown text is rebuilt every frame.
			RefreshEnergyTimerLabel();
		}
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			// Escape is ignored while the begin panel is showing and is handled only when this
			// menu is the active one.
			if (Menus.instance.beginPanel.gameObject.activeSelf) 
			   return;
			   
			if(UIController.instance.GetActiveMenu() == menuBase){
				try{
					// Depending on the helper flag or package type, Escape logs out through the
					// helper instead of asking to quit.
					if(AlvaraHelper.ShowOtherLogOut||AlvaraHelper.packageType.Equals(AlvaraConstants.PACKAGETYPE_CM)||AlvaraHelper.packageType.Equals(AlvaraConstants.PACKAGETYPE_CT)){
						AlvaraHelper.U3dLogoutGame();
					}else{
						Menus.instance.generalConfirmMenu.Show(Utils.LocalizationUtils.Get ("Do you really want to quit the game?"), new System.Action<bool>(OnQuitConfirmed));
					}
					Debug.Log("u3d  +++   showquit()");
				}
				catch(System.Exception ex){
					Debug.Log("u3d  +++   showquit()"+ex.ToString());
					// Logged and then rethrown, so the exception still propagates.
					throw;
				}
			}
		}
	}

	void OnQuitConfirmed(bool confirmed)
	{
		// Quits only when the player confirmed.
		if(confirmed){Application.Quit();}
	}
}
