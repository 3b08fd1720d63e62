/*
 * Shows the helper slot: either the selected support character's icon with a change label, or an
 * empty slot with a get-helper label. It is refreshed on each enable. It also flags when the
 * support character mystery box is free and shows or hides the begin panel to match.
 */
using UnityEngine;

public class SupportCharacterButton : MenuElement 
{
	public GameObject EmptyBg;
	public GameObject SelectedBg;
	public Transform iconContainer;
	public UILabel label;
	public GameObject freeLabel;
	
	MysteryBoxDescription _supportCharacterMysteryBox;
	
	MysteryBoxDescription supportCharacterMysteryBox
	{
		get
		{
			// Looked up once by its fixed key on first use, then cached.
			if(_supportCharacterMysteryBox == null)
			{
				_supportCharacterMysteryBox = DescriptionDatabase.FindDescription<MysteryBoxDescription>(90005);
			}
			return _supportCharacterMysteryBox;
		}
	}
	
	void OnEnable()
	{
		Refresh();
	}
	
	void OnDisable()
	{
		// Icons are left in place while the app quits.
		if(!MainController.instance.quit){
		Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
		}
	}
	
	public void Refresh()
	{
		// Clears the old icon first, so each refresh leaves at most the one icon it creates.
		Utils.GameObjectUtils.DestroyAllChildren(iconContainer);
		if(MainController.instance.localPlayer.selectedSupportCharacter != null)
		{
			EmptyBg.SetActive(false);
			SelectedBg.SetActive(true);
			MainController.instance.localPlayer.selectedSupportCharacter.CreateIcon(iconContainer);
			label.text = Utils.LocalizationUtils.Get("Change");
		}
		else
		{
			EmptyBg.SetActive(true);	
			SelectedBg.SetActive(false);
			label.text = Utils.LocalizationUtils.Get("Get Helper");
		}
		
		bool free = supportCharacterMysteryBox.IsFree(MainController.instance.localPlayer);
		
		freeLabel.SetActive(free);
		Menus.instance.beginPanel.gameObject.SetActive(free);
	}
}
