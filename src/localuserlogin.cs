/*
 * Loads the scene named in levelName asynchronously when its object is clicked or LoadGame is
 * called.
 */
using UnityEngine;
using System.Collections;

public class localuserlogin : MonoBehaviour 
{
	public string levelName = "loading";

	void OnClick()
	{
		LoadGame();
	}

	public void LoadGame()
	{
		StartCoroutine(LoadGameAsync());
	}

	IEnumerator LoadGameAsync()
	{
		yield return Application.LoadLevelAsync(levelName);
	}
}
