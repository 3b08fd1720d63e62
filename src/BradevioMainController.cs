using System.Collections;
using UnityEngine;
using Utils;

/// <summary>
/// The persistent object that holds the current root scene: the main menu, the character
/// selection or the game, each a prefab loaded by its path through GameObjectDatabase. Setting a
/// root scene destroys the one before; objects that must outlive a root scene live on this object.
/// </summary>
public class BradevioMainController : MonoBehaviour
{
	public static BradevioMainController instance;

	/// <summary>
	/// Set while interstitial ads must not be shown; the game over screen clears it.
	/// </summary>
	public bool disableInterstitialAd = false;

	private GameObject rootScene;

	/// <summary>
	/// It lives in the loading scene, which is loaded at the start and again by
	/// MainController.ReloadGame: the newest instance takes over and the one before goes.
	/// </summary>
	private void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(instance.gameObject);
		}

		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// The loading scene's work, which MainController leaves to it: the local player is read,
	/// then the game goes on to its own level, where saving is allowed again, with the main menu.
	/// </summary>
	private IEnumerator Start()
	{
		if (MainController.instance.IsLoading())
		{
			MainController.instance.LoadLocalPlayer();
			yield return Application.LoadLevelAsync("main");
			SetRootScene("Scenes/MainMenuScene");
		}
	}

	/// <summary>
	/// Destroys the current root scene and makes the one at the path (e.g. "Scenes/MainGame") the
	/// new one.
	/// </summary>
	public void SetRootScene(string scenePath)
	{
		DestroyRootScene();
		rootScene = GameObjectDatabase.instance.InstantiateGameObject(scenePath);
	}

	/// <summary>
	/// Destroys the current root scene, if any, with everything under it, at the end of the
	/// frame.
	/// </summary>
	public void DestroyRootScene()
	{
		if (rootScene != null)
		{
			Destroy(rootScene);
			rootScene = null;
		}
	}

	/// <summary>
	/// Moves the object under the current root scene, keeping its place in the world, so that it
	/// goes away with the scene. Without a root scene it goes to the top level.
	/// </summary>
	public void AttachToRootScene(Transform child)
	{
		child.parent = GetRootSceneTransform();
	}

	/// <summary>
	/// Clones the prefab at the path under the current root scene (at the top level when there
	/// is none).
	/// </summary>
	public GameObject InstantiateGameObjectUnderRootScene(string path)
	{
		return GameObjectUtils.InstantiateGameObject(path, GetRootSceneTransform());
	}

	/// <summary>
	/// A new AudioSource on this persistent object, so it keeps playing across root scenes; the
	/// caller destroys it when done.
	/// </summary>
	public AudioSource CreateGlobalAudioSource()
	{
		return gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// True once a game has been started in this session.
	/// </summary>
	public bool HasPlayedAtLeastOneGame()
	{
		return MainGame.gamesStartedCount > 0;
	}

	private Transform GetRootSceneTransform()
	{
		if (rootScene != null)
		{
			return rootScene.transform;
		}
		return null;
	}
}
