/*
 * Starts a run. It hides the share panel, stops the menu music, closes its menu and loads the main
 * game scene in a coroutine. The game-over variant first checks the last selected penguin's energy
 * and opens the energy shop instead when it has none. In either case that variant then notifies a
 * replay.
 */
using System.Collections;
using UnityEngine;

public class StartButton : MenuElement 
{
	public bool isGameover;

	public void OnClick()
	{
		Menus.instance.PhotoLayoutSahrePanel.SetActive(false);
        MenuBgMusicPlayer.StopBgMusic();

		if(menuBase != null)
		{
			menuBase.Deactivate();
		}
		// The coroutine runs on the main controller rather than on this button, whose menu was
		// just deactivated.
		BradevioMainController.instance.StartCoroutine(LoadScene());
	}
	
	IEnumerator LoadScene()
	{
		if(isGameover)
		{
			PenguinItem selectedPenguinItem = MainController.instance.localPlayer.FindItem(
				MainController.instance.localPlayer.lastSelectedPenguin) as PenguinItem;
			if(selectedPenguinItem.energy <= 0)
			{
				Menus.instance.buyEnergyMenu.Show();
			}
			else
			{
				BradevioMainController.instance.DestroyRootScene();
				Menus.instance.resourcePanel.SetActive(false);
				Menus.instance.loadingScreen.SetActive(true);
				// Track prefabs are precached behind the loading screen before the scene is set.
				yield return BradevioMainController.instance.StartCoroutine(
					MainGame.PrecacheTrackPrefabs());
				BradevioMainController.instance.SetRootScene("Scenes/MainGame");
				Menus.instance.loadingScreen.SetActive(false);
			}
			GameEventManager.instance.NotifyAgain();
		}
		else
		{
			BradevioMainController.instance.DestroyRootScene();
			Menus.instance.resourcePanel.SetActive(false);
			Menus.instance.loadingScreen.SetActive(true);
			yield return BradevioMainController.instance.StartCoroutine(
				MainGame.PrecacheTrackPrefabs());
			BradevioMainController.instance.SetRootScene("Scenes/MainGame");
			Menus.instance.loadingScreen.SetActive(false);
		}
	}
}
