using System.Collections;
using System.IO;
using UnityEngine;
using System;
using System.Collections.Generic;

using Holoville.HOTween;
using Social;

using Assets.clientcore;
using Assets.clientcore.social;

using Utils;

/*  The root game controller which is responsible for initializing the game and managing all globally persistent information.  */
public class MainController : MonoBehaviour {
	/*  All description XML data.  */
	public TextAsset[] descriptionXmls;
    public bool isLowEnd = false;
	
	public string[] defaultOnPrefs;
	public UIFont[] fonts;

	//Application.targetFrameRate is ignored on iOS devices because the frame rate is fixed at 60, 30 or 15fps (this can be changed with  OS API). 
	//To lower or stabilize the framerate, you can use VSyncCount(iosDevices don't have this method, but targetFrameRate is acceptable).
	public int targetFrameRate = -1; //unlimited
	public int iosTargetFrameRate = 60;
	public int iosLowEndTargetFrameRate = 30;
	public int androidTargetFrameRate = 30;
	//  Physics updates will be at 50/sec.  This is 1/50.
	public float defaultFixedDeltaTime = 0.02f;

	public static MainController instance = null;
	
	/*  The current platform, which is used to handle platform-specific logic.  */
	public BasePlatform platform;
	
	/*  Manages the device's social networking platform.  */
	public SocialPlatformManager socialPlatformManager;
    public SinaSocialPlatformManager sinaSocialPlatformManager;

	/*  The local player.  This is responsible for saving/loading.  */
	public LocalPlayer localPlayer;
	
	/*  The currently viewed player, which could be the local player or one of the local player's friends.  */
	public LocalPlayer currentlyViewedPlayer;
	
	/*  Temporary storage outside the game that isn't synced.  */
	private DataStorage localDataStorage;
	
	/*  Main storage outside the game that can be synced.  */
	public DataStorage gameDataStorage;
	
	public NewUserPromotionManager newUserPromotionManager;
	
	/*  True if the application has received a quit message.  */
	public bool quit = false;
	
	/*  True if the local player has a coin doubler.  Used to keeping disrupting coin popups instead of
	 *  waiting to gather many collectibles.  */
	private bool haveCoinDoubler = false;

	/*  Used to disable the game from saving.  Use this for things like tutorials or promotional videos.  */
	public bool disableSave = false;
	
	public DateTime lastSaveTime;
	
	/*  Disables reloading the game when the application resumes.  */
	public bool disableGameReloadOnResume = false;
	private DateTime lastPauseTime;
	
	/*  True if we want to change the friend list.  */
	public bool OpenUpdatePhoneNumner = false;
	
	public float currentDistance = 0;
    public bool DoubleCrash = false;
	
	public void Awake() {
        AlvaraHelper.U3dgetMinPricePoint();
        AlvaraHelper.U3dgetVersionName();
		// Only the first instance survives scene loads; later copies from reloaded scenes destroy
		// themselves before touching any state.
		if (instance != null) {
			DestroyImmediate(gameObject);
			return;
		}
		
		DontDestroyOnLoad(gameObject);
		instance = this;
		
		platform = BasePlatform.GetPlatform();
        platform.appID.ids[AppStoreIDType.ITUNES_APPLE_ID] = "YOUR_ITUNES_APPLE_ID";
        platform.appID.ids[AppStoreIDType.GOOGLE_PLAY] = "YOUR_GOOGLE_PLAY_PACKAGE";
        platform.appID.ids[AppStoreIDType.WP8_APP_ID] = "YOUR_WP8_APP_ID";
		
		// Recreates the temp folder at startup; at quit it is deleted without being recreated.
		ClearTempDirectory(true);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
			//Application.targetFrameRate is ignored on iOS devices because the frame rate is fixed at 60, 30 or 15fps (can be changed from OS API).
			if(isLowEnd) Application.targetFrameRate = iosLowEndTargetFrameRate;
			else Application.targetFrameRate = iosTargetFrameRate;
		} else if(Application.platform == RuntimePlatform.Android) {
            Application.targetFrameRate = androidTargetFrameRate;
        }else{
			Application.targetFrameRate = targetFrameRate;
		}
		Time.fixedDeltaTime = defaultFixedDeltaTime;
		
		// The _IOS variants are skipped here. For iaps, merchandisingslots and appScore a
		// downloaded file under Resources/downloads replaces the bundled text when it exists.
		foreach (TextAsset descriptionXml in descriptionXmls) {
            if (null != descriptionXml && ("iaps_IOS" == descriptionXml.name || "merchandisingslots_IOS" == descriptionXml.name || "appScore_IOS" == descriptionXml.name))
            {
                continue;
            }
            
            if (null != descriptionXml && (descriptionXml.name == "iaps"
                                            || descriptionXml.name == "merchandisingslots"
                                            || descriptionXml.name == "appScore"
                                       ) ) {
                string downloadedXml = null;
                string iapFileName = "iaps.xml";
                string merchandisingSlotsFileName = "merchandisingslots.xml";
                string appScoreFileName = "appScore.xml";
                // The COMMON package type reads files prefixed with "COMMON", e.g.
                // "COMMONiaps.xml".
                if (AlvaraHelper.packageType == AlvaraConstants.PACKAGETYPE_COMMON)
                {
                    iapFileName = "COMMON" + iapFileName;
                    merchandisingSlotsFileName = "COMMON" + merchandisingSlotsFileName;
                    appScoreFileName = "COMMON" + appScoreFileName;
                }

                string iapFilePath = AlvaraHelper.getFilePath("Resources/downloads/" + iapFileName);

                string merchandisingSlotsFilePath = AlvaraHelper.getFilePath("Resources/downloads/" + merchandisingSlotsFileName);
                string appScoreFilePath = AlvaraHelper.getFilePath("Resources/downloads/" + appScoreFileName);
            
                if (descriptionXml.name == "iaps")
                {
                    if (File.Exists(iapFilePath))
                    {
                        downloadedXml = File.ReadAllText(iapFilePath);
                    }
                }
                else if (descriptionXml.name == "merchandisingslots")
                {
                    if (File.Exists(merchandisingSlotsFilePath))
                    {
                        downloadedXml = File.ReadAllText(merchandisingSlotsFilePath);
                    }
                }
                else if (descriptionXml.name == "appScore")
                {
                    if (File.Exists(appScoreFilePath))
                    {
                        downloadedXml = File.ReadAllText(appScoreFilePath);
                    }
                }
                if (downloadedXml != null)
                {
                    DescriptionDatabase.LoadXml(downloadedXml);
                    Debug.Log("u3d  read file complete :" + descriptionXml.name);
                }else{
                    DescriptionDatabase.LoadXml(descriptionXml.text);
                    Debug.Log("u3d  read old file complete :" + descriptionXml.name);
                }
            } else {
                DescriptionDatabase.LoadXml(descriptionXml.text);
            }
        }
		
		// Storage must exist before LoadPrefs, which reads from localDataStorage.
		CreateDataStorages();
		LoadPrefs();

		// launchCount holds the value from before this launch, so 0 means a first launch.
		int launchCount = Prefs.GetInt("GameLaunchCount", 0);
		Prefs.SetValue("GameLaunchCount", launchCount + 1);
		
		if (launchCount == 0 || !Prefs.HasKey("firstLaunchTime")) {
			Prefs.SetValue("firstLaunchTime", DateTime.Now);
		}
		
		string language = LocalizationUtils.GetCurrentLanguage();

		if (launchCount == 0) {
			//  If this is the first time launching the game, attempt to match the locale's language.
			string langCode = platform.GetCurrentLanguage();
			if (langCode != null) {
				LocalizationDescription localizationDescription = LocalizationUtils.FindMatchingLocalizationDescriptionFromLangCode(langCode);
				if (localizationDescription != null) {
					language = localizationDescription.langId;
				}
			}
		}
		
		//  Set the language before creating any visual components.
		LocalizationUtils.SetCurrentLanguage(language);

		// Descriptions must already be loaded here because leaderboards are looked up from the
		// database.
		IAPManager.purchaseManager = PurchaseManager.CreatePurchaseManager();

		List<LeaderboardDescription> leaderboards = DescriptionDatabase.FindDescriptions<LeaderboardDescription>();
		socialPlatformManager = SocialPlatformManager.CreateDefaultSocialPlatformManager();
		socialPlatformManager.RegisterLeaderboards(leaderboards);
		socialPlatformManager.Authenticate();
		
		AddStandardManagers();

		HOTween.Init(true, false, true);
		HOTween.EnableOverwriteManager(false);
		
		if (!NewUserPromotionManager.HasClaimed()) {
			newUserPromotionManager = new NewUserPromotionManager();
			newUserPromotionManager.Init();
		}

		// In the loading scene the local player is not loaded from here.
		if (!IsLoading()) {
			LoadLocalPlayer();
		}
		
		StartCoroutine(LoadGamePush());

        //此判定 是给主场景幸运转盘 添加的 全局数据判定
        //-------------------
        DateTime lastCreateLuckyTime = Prefs.GetDateTime(AlvaraConstants.LastCreateLuckyTime, new DateTime());

        if (lastCreateLuckyTime == new DateTime())//用户第一次安装游戏，首次进入
        {
            Prefs.SetValue(AlvaraConstants.LastCreateLuckyTime, DateTime.Now);
            Prefs.SetValue(AlvaraConstants.FreeLuckyLunpan, 1);
        }
        else if (lastCreateLuckyTime.AddHours(6) <= DateTime.Now 
                        && Prefs.GetInt(AlvaraConstants.FreeLuckyLunpan, 0) == 0) //若在第一次关闭游戏6小时后 进入游戏
        {
            Prefs.SetValue(AlvaraConstants.FreeLuckyLunpan, 1);
        }
        //-------------------
		if (AlvaraHelper.packageType == AlvaraConstants.PACKAGETYPE_CT)
		{
			AlvaraHelper.firstLoading = Prefs.GetBool(AlvaraConstants.FIRST_LOADING, true);
        }
		
		showDoubleCrash();
	}
    
    void showDoubleCrash()
    {
        DoubleCrash = true;
    }
	
	/// <summary>
	/// The 5 second delay keeps the push setup call off the startup frame.
	/// </summary>
	private IEnumerator LoadGamePush() {
        yield return new WaitForSeconds(5.0f);
        AlvaraHelper.U3dLoadGamePush();
	}
	
	public bool HaveCoinDoubler {
		get {
			return haveCoinDoubler;
		}
	}
	
	private void CreateDataStorages() {
		localDataStorage = DataStorage.CreateLocalDataStorage();
		DataStorageComponent dataStorageComponent = gameObject.GetComponent<DataStorageComponent>();
		if (dataStorageComponent != null) {
			gameDataStorage = dataStorageComponent.CreatePlatformSpecificDataStorage(localDataStorage);
		} else {
			gameDataStorage = DataStorage.CreateDefaultPlatformSpecificDataStorage(localDataStorage);
		}
	}

	private void AddStandardManagers() {
		gameObject.AddComponent<DateTimeManager>();
		gameObject.AddComponent<SettingManager>();
	}
	
	/// <summary>
	/// Defaults are set first so values stored in localDataStorage overwrite them; a key that was
	/// never saved stays on.
	/// </summary>
	public void LoadPrefs() {
		foreach (string defaultOnPref in defaultOnPrefs) {
			Prefs.SetValue(defaultOnPref, true);
		}
		Prefs.Load(localDataStorage);
	}

	/// <summary>
	/// The previous player is destroyed before a new one is read. remoteAchievements are merged
	/// after the read so local progress can take them in.
	/// </summary>
	public void LoadLocalPlayer() {
		if (localPlayer != null) {
			localPlayer.Destroy();
		}
		
		BinarySaveUtils.ReadGameSave(gameDataStorage, out localPlayer, true, localDataStorage);
		localPlayer.isLocal = true;
		localPlayer.achievementManager.AddRemoteAchievements(socialPlatformManager.remoteAchievements);

		currentlyViewedPlayer = localPlayer;
		
		if (localPlayer != null) {
			// Item 60015 is the one checked to set the coin doubler flag.
			haveCoinDoubler = localPlayer.FindItem((int)ConsumableItemIDs.COIN_DOUBLER) != null;
		}
	}
	
	/// <summary>
	/// Returns false when the data cannot be read; in that case currentlyViewedPlayer holds
	/// whatever ReadGameSave produced.
	/// </summary>
	public bool LoadFriendPlayer(byte[] userSaveData) {
		if (BinarySaveUtils.ReadGameSave(userSaveData, out currentlyViewedPlayer, false)) {
			currentlyViewedPlayer.isLocal = false;
			return true;		
		}
		return false;
	}
	
	public bool IsVisitingFriend() {
		return currentlyViewedPlayer != localPlayer;
	}
	
	/*  Retrieves the number of times the game has been launched.  */
	public int GetLaunchCount() {
		return Prefs.GetInt("GameLaunchCount", 0);
	}
	
	public bool IsFirstLaunch() {
		// The counter is incremented in Awake, so the first session reads 1.
		return GetLaunchCount() <= 1;
	}
	
	private void SaveCustomDimensions() {
		CustomDimensionDatabase.SaveCustomDimensions();
	}

	private int uiLayer = -1;

	public int GetUILayer() {
		if (uiLayer == -1) {
			uiLayer = LayerMask.NameToLayer("UILayer");
		}
		return uiLayer;
	}
	
	public Camera GetUICamera() {
		return CameraUtils.GetCameraForLayer(GetUILayer());
	}
	
	/*  Moves an object to the viewport position of the UI camera.  */
	public void MoveToViewport(GameObject gameObject, Vector2 viewportPosition) {
		int uiLayer = GetUILayer();
		GameObjectUtils.SetLayerRecursively(gameObject, uiLayer);
		Vector3 worldPosition = GetUICamera().ViewportToWorldPoint(viewportPosition);
		gameObject.transform.position = worldPosition;
	}

	/// <summary>
	/// On pause, progress is saved and objects are unloaded. Time.frameCount &gt; 0 ignores a
	/// resume event that arrives before the first frame.
	/// </summary>
	private void OnApplicationPause(bool pause) {
		if (pause) {
			lastPauseTime = DateTime.Now;
			
			SaveGame();
			GameObjectDatabase.instance.UnloadAll();
			
			AnalyticsManager.PauseSession();
		} else if (Time.frameCount > 0) {
			if (ShouldReloadGame()) {
				ReloadGame();
			}
			
			AnalyticsManager.ResumeSession();
		}
	}
	
	/// <summary>
	/// Only on mobile platforms, and only after 5 or more minutes paused, is the game reloaded
	/// through the loading scene.
	/// </summary>
	private bool ShouldReloadGame() {
		if (disableGameReloadOnResume) {
			return false;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer
		    || Application.platform == RuntimePlatform.Android
		    || Application.platform == RuntimePlatform.WP8Player) {
		    if ((DateTime.Now - lastPauseTime).TotalMinutes >= 5) {
                return true;
            }
		}
		
		return false;
	}

	public bool IsLoading() {
		return Application.loadedLevelName == "loading";
	}
	
	/// <summary>
	/// Saving is skipped in the loading scene, where localPlayer may not be ready. Prefs are
	/// flushed before the game save.
	/// </summary>
	public void SaveGame() {
		if (!disableSave && !IsLoading()) {
			SaveCustomDimensions();
			Prefs.Flush(localDataStorage);
			BinarySaveUtils.WriteGameSave(gameDataStorage, localPlayer, GameConstants.GLOBAL_SERIALIZER_VERSION);
			gameDataStorage.Flush();
			lastSaveTime = DateTimeManager.instance.Now;
		}
	}
	
	/// <summary>
	/// After deleting both stores the prefs are reset to defaults and the game is reloaded.
	/// </summary>
	public void DeleteSave() {
		if (gameDataStorage != null) {
			Prefs.DeleteFromStorage(localDataStorage);
			BinarySaveUtils.DeleteGameSave(gameDataStorage, localDataStorage);
			gameDataStorage.Flush();
			ReloadPrefs();
			ReloadGame();
		}
	}
	
	public void ReloadPrefs() {
		Prefs.Reset();
		LoadPrefs();
	}

	public void ReloadGame() {
		Application.LoadLevel("loading");
	}
	
	private void OnApplicationQuit() {
		quit = true;
		
		SaveGame();
		ClearTempDirectory(false);
		LocalizationUtils.ResetFonts();
		
		AnalyticsManager.EndSession();
	}

	private void ClearTempDirectory(bool recreate) {
        platform.DeleteDirectory(Application.persistentDataPath + "/temp/", recreate);
	}
}
