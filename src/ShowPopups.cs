/*
 * Runs a queue of startup popups each time its object is enabled after Start, and whenever the app
 * resumes. Each popup step waits until that menu closes before the next one is checked, and
 * disabling the object stops the queue. While the begin panel is showing, a run only waits briefly
 * and ends without showing anything.
 */
using System.Collections;
using UnityEngine;

public class ShowPopups : MonoBehaviour 
{
	bool started;
	
	void OnEnable()
	{
		if(started)
		{
			TryShowing();
		}
	}
	
	void OnDisable()
	{
		StopAllCoroutines();
	}
	
	void Start()
	{
		started = true;
		OnEnable();
	}
	
	public void TryShowing()
	{
		// Stops any run in progress so that two queues never overlap.
		StopAllCoroutines();
		StartCoroutine(StartShowingPopups());
	}
	
	IEnumerator StartShowingPopups()
	{
		if(Menus.instance.beginPanel.gameObject.activeSelf)
		{
			yield return new WaitForSeconds(0.1f);
		}
		else
		{
			if(Menus.instance.lastChanceStarterPackPopup.IsLastChance())
			{
				Menus.instance.lastChanceStarterPackPopup.menuBase.Activate();
				yield return StartCoroutine(Menus.instance.lastChanceStarterPackPopup.menuBase.WaitUntilDeactivated());
			}
			
			if(Menus.instance.coinDoublerPopup.ShouldAutoShow())
			{
				Menus.instance.coinDoublerPopup.menuBase.Activate();
				yield return StartCoroutine(Menus.instance.coinDoublerPopup.menuBase.WaitUntilDeactivated());
			}
			
			// Level-up screens repeat while more levels can be gained, one for each closed screen.
			while(MainController.instance.localPlayer.CanLevelUp())
			{
				Menus.instance.levelUpMenu.Show();
				yield return StartCoroutine(Menus.instance.levelUpMenu.menuBase.WaitUntilDeactivated());
			}
			
			if(StampCardManager.instance.ShouldShowStampCard())
			{
				StampCardManager.instance.ShowStampCard();
				yield return StartCoroutine(Menus.instance.stampCardMenu.menuBase.WaitUntilDeactivated());
			}
			
			// The phone prompt runs as its own coroutine and is not waited on, so the package
			// popup is shown right away.
			StartCoroutine(Menus.instance.submitPhonePopup.submitPhone.OpenUpdatePhoneNumber());
			
			Menus.instance.newYearPackage.Show();
		}
	}
	
	void OnApplicationPause(bool pause)
	{
		if(!pause)
		{
			TryShowing();
		}
	}
}
