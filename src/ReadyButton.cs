/*
 * Before booster selection, it logs whether a save file exists. It then moves on to the booster
 * menu if the selected penguin has energy, or opens the energy shop otherwise. The selected
 * penguin is expected to be owned.
 */
using UnityEngine;

public class ReadyButton : MenuElement
{
	public void OnClick()
	{
        if (System.IO.File.Exists(Application.persistentDataPath + "/save"))
        {
            AlvaraHelper.Log("File exists save");
        }
        else
        {
            AlvaraHelper.Log("File no exists save");
        }
		PenguinItem selectedPenguinItem = MainController.instance.localPlayer.FindItem(PlayerSelectionScene.instance.selectedPenguinDescription) as PenguinItem;
		if(selectedPenguinItem.energy > 0)
		{
		    menuBase.ActivateNextMenu(Menus.instance.boosterSelectionMenu.menuBase);
		}
		else
		{
			Menus.instance.buyEnergyMenu.Show();
		}	
	}
}
