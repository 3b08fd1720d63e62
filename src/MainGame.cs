/*
 * Drives a single game session as a scene singleton. Start sets up the support character and calls
 * Restart, which zeroes the run's counters, rebuilds the track list and places the player. Each
 * LateUpdate, while the player is alive and unpaused, advances the current section, drops sections
 * left behind, appends at most one new section ahead and fires the score and distance events.
 * Score is derived from the level context's distance plus star and bonus scores, and stat upgrades
 * cached by RefreshStatUpgrades scale values such as the flight meter start and the free-life
 * distance. Death, extra lives, flight mode, freeze mode, the tutorial and pausing all work
 * through shared fields on this object, swapping track sections or adding components to it.
 */
using System.Collections;
using System.Collections.Generic;
using TrackSections;
using UnityEngine;
using Utils;
using EventExtension;

/// <summary>
/// Registered as the scene's singleton in Awake and removed in OnDestroy; other code reaches it
/// through the static instance property.
/// </summary>
public class MainGame : SingletonBehaviour
{
    /// <summary>
    /// Target horizontal length of track to keep ahead of the player; CreateMissingTrackSections
    /// adds sections while the measured length is below this.
    /// </summary>
    public int visibleTrackLength = 130;
    /// <summary>
    /// Upper bound on active sections; no new section is generated once the list holds this many,
    /// even if the track ahead is short.
    /// </summary>
    public int maxSections = 16;
    public int playerLayer;
    public int ragdollLayer;
    public int noCollisionLayer;
    public LayerMask trackSurfaceLayerMask;

    /// <summary>
    /// Capacity handed to the effect GameObjectPoolGroup created in Awake.
    /// </summary>
    public int maxEffectPoolObjects = 10;

    /// <summary>
    /// Static so it can be filled before the scene loads. ApplyPreselectedBoosters consumes the
    /// owned entries and then clears the list, so a selection applies to one run only. Restart also
    /// checks it for the rocket powerup when deciding whether to skip the tutorial.
    /// </summary>
    static public List<Powerups.PowerupDescription> preselectedPowerups = new List<Powerups.PowerupDescription>();
    /// <summary>
    /// Static count of Start calls, kept across scene reloads.
    /// </summary>
    static public int gamesStartedCount = 0;

    public List<Item.BaseItem> itemsCollected = new List<Item.BaseItem>();
    /// <summary>
    /// Letters still needed by the active CollectLetterTask, copied in Restart; AddLetterCollected
    /// moves matches from here to lettersCollected.
    /// </summary>
    public List<char> lettersLeft = new List<char>();
    public List<char> lettersCollected = new List<char>();

    // Gameplay elements
    public MonsterController playerController;
    /// <summary>
    /// Shown or hidden by UpdateSkyboxVisibility whenever the track list changes.
    /// </summary>
    public Transform skyBoxContainer;
    public GameObject defaultSkyBox;
    public GameObject flightSkyBox;

    public BlobShadow supportCharacterBlobShadow;

    // UI elements
    public GameObject hudPanel;
    public GameObject gameOverPanel;
    public GameObject doubleMoneyButton;
    public GameObject gameHighScoreShowPanel;
    public GameObject resumeCountDownPanel;
    public IceBlockTapPanel iceBlockTapPanel;
    public TutorialPanel tutorialPanel;
    public BigTextPanel bigTextPanel;
    public FriendScoreMarker friendScoreMarker;
    public Transform dynamicUI;
    public PowerupCountDownPanel powerupCountDownPanel;
    public GameObject pauseButton;
    public Camera uiCamera;

    public GameObjectPoolGroup effectPoolGroup;

    /// <summary>
    /// Ordered from oldest (index 0, behind the player) to newest. Each entry's nextTrackSection
    /// points to the following entry, and totalPreviousPathLength accumulates along the list.
    /// </summary>
    public List<TrackSection> activeTrackSections;
    public TrackSection currentTrackSection;

    public FishPickupGenerator fishPickupGenerator;
    public TrackGenerator trackGenerator;
    /// <summary>
    /// Replaced in Restart; supplies the travelled distance and the section history for generated
    /// sections.
    /// </summary>
    public LevelContext levelContext;

    // Game logic flags
    private bool _gamePaused;
    /// <summary>
    /// Time scale saved when pausing, so that unpausing restores it instead of forcing 1.
    /// </summary>
    private float gamePausedTimeScale;
    /// <summary>
    /// Non-null only while a tutorial runs. It decides which section anchors track removal and
    /// where RestartTutorial returns the player.
    /// </summary>
    public TrackSection currentTutorialTrackSection;
    public Vector3 tutorialRestartPosition;

    // Player in-game stuff
    private float _coins;
    private float _bonusScore;
    private float _starScore;
    private float _flightMeter;
    private int _extraLifeUsed;

    public SupportCharacter selectedSupportCharacter;
    public PenguinItem selectedPenguin;

    // Flight mode
    private GameObject flightModeStartAnimationGameObject;

    // Cached values
    private Dictionary<System.Type, StatUpgradeDescription> cachedStatUpgrades;
    /// <summary>
    /// Set whenever sections are added or removed; LateUpdate consumes it through
    /// UpdateOnTrackChanged.
    /// </summary>
    private bool tracksChanged;

    // Weekly challenges

    public CollectLetterTask collectLetterTask;

    // Coin doubler

    public bool haveCoinDoubler;

    // Cached Resources and Prefabs
    private static List<GameObject> cachedTrackPrefabs;

    /// <summary>
    /// Looked up by id in Awake.
    /// </summary>
    public Powerups.IngameExtraLifePowerupDescription inGameExtraLifeDescription;
    public GameObject helpSpriteButton;

    //SupportCharacter 관련.
    public GameObject supportCharacter;
    public GameObject supportCharacter_shoot;
    public ControlButtonDown controlButton;
    
    public bool controlButtonShow;
    public int controlButtonClickCount;
    public bool HandClick1 = true;
    public bool HandClick2 = true;


    public bool HandClick3 = true;

    /// <summary>
    /// Controller given to the Animator that Start inserts into the support character's hierarchy.
    /// </summary>
    public RuntimeAnimatorController anmc;

    /// <summary>
    /// Each read lowers the stored value by 2 per second of frame time while it is positive, so the
    /// result depends on how often it is read. A read that crosses zero can leave a small negative
    /// value, which stays until the value is set again.
    /// </summary>
    public float ProtectSpeed
    {
        get
        {
            if (protectSpeed > 0f)
            {
                protectSpeed -= 2 * Time.deltaTime;
            }

            return protectSpeed;
        }
        set
        {
            protectSpeed = value;
        }
    }

    private float protectSpeed;

    /// <summary>
    /// Clamped to 0..1. The change check compares against the unclamped value, so setting 1.2 while
    /// already at 1 still fires FlightMeterUpdatedEvent. Reaching 1 outside flight mode starts
    /// flight; setting 0.5 from 0 only fires the event.
    /// </summary>
    public float flightMeter
    {
        get { return _flightMeter; }

        set
        {
            if (_flightMeter != value)
            {
                _flightMeter = Mathf.Clamp(value, 0f, 1f);

                FlightMeterUpdatedEvent.Fire();

                if (flightMeter >= 1f && !IsInFlightMode())
                    EnterFlightMode();
            }
        }
    }

    /// <summary>
    /// Snapshot of the player's high score taken in Restart, before game over can overwrite the
    /// stored value.
    /// </summary>
    public float prevHighScore { get; private set; }
    public int tokens { get; set; }

    /// <summary>
    /// Derived rather than stored, so it grows every frame the player moves without any setter
    /// firing.
    /// </summary>
    public float score
    {
        get { return distance + starScore + bonusScore; }
    }

    public float bonusScore
    {
        get { return _bonusScore; }

        set
        {
            if (_bonusScore != value)
            {
                _bonusScore = value;

                ScoreUpdatedEvent.Fire(score);
            }
        }
    }

    public float starScore
    {
        get { return _starScore; }

        // Private setter; points come in through AddStarScore.
        private set
        {
            if (_starScore != value)
            {
                _starScore = value;

                ScoreUpdatedEvent.Fire(score);
            }
        }
    }

    /// <summary>
    /// Incremented on each flight mode entry and zeroed in Restart.
    /// </summary>
    public int bonusModeCount { get; set; }
    public int powerupsCollected { get; set; }

    /// <summary>
    /// Counts only extra lives consumed from the inventory in OnExtraLifePopupCompleted; lifeline
    /// and active-powerup revivals leave it unchanged.
    /// </summary>
    public int extraLifeUsed
    {
        get { return _extraLifeUsed; }
    }

    /// <summary>
    /// Zero until Restart has created a level context.
    /// </summary>
    public float distance
    {
        get { return levelContext != null ? levelContext.distanceTravelled : 0; }
    }

    /// <summary>
    /// Fires CoinsUpdatedEvent only on an actual change. Restart writes the backing field directly,
    /// so resetting to zero fires nothing.
    /// </summary>
    public float coins
    {
        get { return _coins; }

        set
        {
            if (_coins != value)
            {
                _coins = value;

                CoinsUpdatedEvent.Fire(_coins);
            }
        }
    }

    public event System.Action FlightMeterUpdatedEvent;
    public event System.Action<float> CoinsUpdatedEvent;
    public event System.Action<float> ScoreUpdatedEvent;
    public event System.Action<float> DistanceUpdatedEvent;

    /// <summary>
    /// Resolved through SingletonBehaviour.GetInstance; valid from Awake's RegisterInstance until
    /// OnDestroy's RemoveInstance.
    /// </summary>
    public static MainGame instance
    {
        get { return GetInstance<MainGame>(); }
    }

    /// <summary>
    /// Creates the objects Restart relies on (the effect pool group and the track and fish
    /// generators) before Start runs, and looks up the in-game extra life description by id.
    /// </summary>
    public void Awake()
    {
        RegisterInstance();

        effectPoolGroup = new GameObjectPoolGroup(maxEffectPoolObjects, transform);
        uiCamera = CameraUtils.GetCameraForLayer(MainController.instance.GetUILayer());

        trackGenerator = new TrackGenerator();
        fishPickupGenerator = new FishPickupGenerator();
        controlButtonClickCount = 0;

        inGameExtraLifeDescription = DescriptionDatabase.FindDescription<Powerups.IngameExtraLifePowerupDescription>(60014);
    }

    /// <summary>
    /// Closing the options menu goes through ResumePausedGame, so for a live player the resume
    /// countdown starts instead of play resuming instantly; the HUD hidden on open is shown again.
    /// </summary>
    private void OnOptionsMenuDisableEvent()
    {
        ResumePausedGame();
        hudPanel.SetActive(true);
    }

    /// <summary>
    /// Subscribed in Start and unsubscribed in OnDestroy.
    /// </summary>
    private void OnOptionsMenuEnableEvent()
    {
        gamePaused = true;
        hudPanel.SetActive(false);
    }

    public GameObject JumptutorialButton;
	
	/// <summary>
	/// Static coroutine that looks up every prefab named by each track section description and
	/// stores the results in the static cache. Each description is handled in its own try block, so
	/// an exception is logged and the loop moves on. The elapsed-time check comes after the whole
	/// loop, which means all lookups run before any yield and the coroutine yields at most once. An
	/// empty description list leaves an empty, non-null cache.
	/// </summary>
	public static IEnumerator PrecacheTrackPrefabs()
    {
        cachedTrackPrefabs = new List<GameObject>();

        float prevTime = Time.realtimeSinceStartup;

        if (TrackGenerator.trackSectionDescriptions == null)
        {
            // Nothing to cache yet: the cache stays unset, so MainGame.Start caches the prefabs
            // once its Awake has loaded the descriptions.
            cachedTrackPrefabs = null;
            float nowTime = Time.realtimeSinceStartup;

            // Yields only if 30 ms of real time have passed since the coroutine began.
            if (nowTime - prevTime >= 0.03f)
            {
                prevTime = nowTime;
                yield return null;
            }
        }
        else if (TrackGenerator.trackSectionDescriptions.Count > 0)
        {
            for (int i = 0; i < TrackGenerator.trackSectionDescriptions.Count; i++)
            {
                var trackSectionDescription = TrackGenerator.trackSectionDescriptions[i];
                if (trackSectionDescription == null)
                {
                    continue;
                }

                try 
				{
	                string[] prefabNames = trackSectionDescription.GetGameObjectPrefabNames ();
	
	                // Null arrays, empty arrays and null names are skipped instead of being passed
	                // to the database.
	                if (prefabNames != null && prefabNames.Length > 0) {
	                    for (int j = 0; j < prefabNames.Length; j++) {
	                        if (prefabNames [j] != null) {
		                        cachedTrackPrefabs.Add (GameObjectDatabase.instance.GetGameObject (prefabNames [j]));
	                        }
	                    }
	                }
                }
                catch (System.Exception e)
                {
                    Debug.Log("u3d++" + e.Message + e.Source.ToString());
                }
            }

            float nowTime = Time.realtimeSinceStartup;

            if (nowTime - prevTime >= 0.03f)
            {
                prevTime = nowTime;
                yield return null;
            }
        }
    }

    /// <summary>
    /// Relies on Awake having created the generators. It hides the resource panel, hooks the
    /// options menu, creates score submitters on this object, starts precaching if the static cache
    /// is unset, and sets up or disables the support character. It then calls Restart and announces
    /// the game start.
    /// </summary>
    public void Start()
    {
        Menus.instance.resourcePanel.SetActive(false);

        Menus.instance.optionsMenu.disableEvent += OnOptionsMenuDisableEvent;
        Menus.instance.optionsMenu.enableEvent += OnOptionsMenuEnableEvent;

        foreach (var leaderboard in MainController.instance.socialPlatformManager.leaderboards)
            leaderboard.CreateScoreSubmitter(gameObject);

        // Null after a previous session's OnDestroy, or when precaching found no descriptions.
        if (cachedTrackPrefabs == null)
        {
            StartCoroutine(PrecacheTrackPrefabs());
        }

        // Ties the support character to the player: its controller follows playerController and
        // the blob shadow tracks the controller's transform.
        if (MainController.instance.localPlayer.selectedSupportCharacter != null)
        {
            selectedSupportCharacter = 
				MainController.instance.localPlayer.FindItem (MainController.instance.localPlayer.selectedSupportCharacter) as SupportCharacter;

            supportCharacter = GameObjectUtils.InstantiateGameObject(
				MainController.instance.localPlayer.selectedSupportCharacter.ingamePrefab, transform);

            // Inserts a new empty object between the support character root and its first child,
            // so the added Animator using anmc drives that child. Only the original first child is
            // moved; any other children stay under the root. supportCharacter_shoot keeps the new
            // object.
            GameObject animChild = new GameObject();
            animChild.transform.parent = supportCharacter.transform;
            supportCharacter.transform.GetChild(0).transform.parent = animChild.transform;
            animChild.AddComponent<Animator>();
            Animator anim = animChild.GetComponent<Animator>();
            anim.runtimeAnimatorController = anmc;
            animChild.AddComponent<shootingstarAnimControll>().cachedAnimation = anim;
            supportCharacter_shoot = animChild;

            //서포트 캐릭터의 컨트롤러.
            SupportCharacterController supportCharacterController = supportCharacter.GetComponent<SupportCharacterController>();
            supportCharacterController.followingTarget = playerController;

            supportCharacterBlobShadow.gameObject.SetActive(true);
            supportCharacterBlobShadow.targetTransform = supportCharacterController.cachedTransform;
            
        }
        else
        {
            // With no selection, both references are cleared and the shadow is hidden, so
            // RefreshStatUpgrades sees no support character upgrades.
            supportCharacter = null;
            selectedSupportCharacter = null;
            supportCharacterBlobShadow.gameObject.SetActive(false);
        }

        // Restart runs before the start count is incremented and the start event is sent.
        Restart();

        gamesStartedCount++;

        GameEventManager.instance.NotifyGameStart();
    }



    /// <summary>
    /// Resets one run in place without reloading the scene; Start also takes this path. Order
    /// matters here. Backing fields are zeroed directly so no events fire, and the level context is
    /// replaced before any section is generated against it. Sections are built before the player is
    /// positioned. RefreshStatUpgrades must follow the penguin selection, because the flight meter
    /// start value reads its cache.
    /// </summary>
    public void Restart()
    {
        _coins = 0;
        _starScore = 0;
        _bonusScore = 0;
        _extraLifeUsed = 0;

        _flightMeter = 0;

        bonusModeCount = 0;
        powerupsCollected = 0;
        tokens = 0;

        prevHighScore = MainController.instance.localPlayer.highScore;

        itemsCollected.Clear();
        lettersLeft.Clear();
        lettersCollected.Clear();

        // A fresh context makes distance, and with it score, start from zero; every section
        // generated below uses it.
        levelContext = new LevelContext(this, 0f);
        // Disables whichever camera behaviour is enabled. The check after playerController.Restart
        // enables StartCinematicCam if no behaviour is enabled by then.
        if (cameraBehaviour != null)
         cameraBehaviour.enabled = false;


        effectPoolGroup.Clear();
        fishPickupGenerator.Reset();

        UpdateCoinDoubler();

        ChallengeManager.instance.UpdateChallengeItems();
        collectLetterTask = ChallengeManager.instance.FindActiveChallengeTaskWithType<CollectLetterTask>();

        if (collectLetterTask != null)
            lettersLeft.AddRange(collectLetterTask.lettersLeft);

        // Defaults to true, so the tutorial plays on every run until CompleteTutorial stores
        // false.
        bool tutorial = Prefs.GetBool("tutorial", true);

        if (tutorial)
        {
            JumptutorialButton.gameObject.SetActive(true);
            // play without powerup if tutorial
            Item.BaseItem rocketPowerup = MainController.instance.localPlayer.FindItemWithDescriptionType <Powerups.RocketPowerupDescription>();
            if (rocketPowerup != null) {
                tutorial = !preselectedPowerups.Contains(rocketPowerup.description as Powerups.PowerupDescription);
            }
        }
        else
        {
            JumptutorialButton.gameObject.SetActive(false);
        }

        // The tutorial flag decides whether the tutorial section descriptions are queued right
        // after the start section.
        ResetTrackSections(tutorial);
        SetCurrentTrackSection(activeTrackSections[0]);

        // In the tutorial, the control and pause buttons are hidden and the control button
        // preference is stored as off. StartTutorial with empty text records the restart point at
        // the start section, and the panel is then hidden straight away.
        if (tutorial)
        {
            Prefs.SetValue(AlvaraConstants.CONTROL_BUTTON_SHOW, false);
            instance.controlButtonShow = false;
            instance.controlButton.gameObject.SetActive(false);
            instance.pauseButton.gameObject.SetActive(false);
            StartTutorial(string.Empty, null);
            HideTutorialUI();
            helpSpriteButton.SetActive(false);
            GameEventManager.instance.NotifyTutorialStarted();
        }

        friendScoreMarker.UpdateVisibility();

        FadeFromBlack();

        PenguinDescription lastSelectedPenguinDescription = MainController.instance.localPlayer.lastSelectedPenguin;

        // Falls back to a random penguin when none was selected before.
        if (lastSelectedPenguinDescription == null)
        {
            lastSelectedPenguinDescription = RandomUtils.PickRandomFromArray<PenguinDescription>(PenguinDatabase.GetAllPenguinDescriptions());
        }

        playerController.SetPenguin(lastSelectedPenguinDescription);
        selectedPenguin = MainController.instance.localPlayer.FindItem(lastSelectedPenguinDescription) as PenguinItem;
        // Places the player 2 units along the start point's forward direction.
        ResetPlayerPositionAtCurrentTrack(currentTrackSection.startPoint.rotation * Vector3.forward * 2f);

        RefreshStatUpgrades();
        // Boosters are applied once the player and the upgrades are set up, and before
        // playerController.Restart.
        ApplyPreselectedBoosters();

        playerController.Restart();
        // Goes through the property, so the event fires when the value is nonzero, and an upgraded
        // start value of 1 or more starts flight mode immediately.
        flightMeter = GetUpgradedValue<FlightMeterStartStatUpgradeDescription>(0);

        if (cameraBehaviour == null)
        {
            SetCameraBehaviour<StartCinematicCam>();
        }

        // Keeps the screen awake during play and blocks reload-on-resume until the game-over menu
        // clears it.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        MainController.instance.disableGameReloadOnResume = true;
    }

    /// <summary>
    /// True when the inventory holds the coin doubler consumable.
    /// </summary>
    private void UpdateCoinDoubler()
    {
        haveCoinDoubler = MainController.instance.localPlayer.FindItem((int)ConsumableItemIDs.COIN_DOUBLER) != null;
    }

    /// <summary>
    /// Consumes one unit of each preselected powerup the player owns. A stack of 3 is removed,
    /// decremented to 2 and added back; a count of 1 is simply removed. Powerups missing from the
    /// inventory are skipped without notification, and the list is cleared afterwards either way.
    /// </summary>
    public void ApplyPreselectedBoosters()
    {
        foreach (Powerups.PowerupDescription powerup in preselectedPowerups)
        {
            Item.BaseItem item = MainController.instance.localPlayer.FindItem(powerup);

            if (item != null)
            {
                playerController.AddPowerup(powerup);

                MainController.instance.localPlayer.RemoveItem(item);
                if (item.stackable.count > 1)
                {
                    item.stackable.count-- ;
                    MainController.instance.localPlayer.AddItem(item);
                }

                GameEventManager.instance.NotifyPowerupUsed(powerup);
            }
        }

        preselectedPowerups.Clear();
    }

    /// <summary>
    /// Rebuilds the upgrade cache from the selected penguin first, then the support character.
    /// Dictionary.Add throws if the penguin yields two upgrades of the same type. For a type both
    /// provide, the cached entry is cloned, the support character upgrade is merged into the Clone
    /// result, and that result replaces the entry.
    /// </summary>
    private void RefreshStatUpgrades()
    {
        cachedStatUpgrades = new Dictionary<System.Type, StatUpgradeDescription>();

        if (selectedPenguin != null)
        {
            foreach (StatUpgradeDescription statUpgrade in selectedPenguin.GetAllLatestStatUpgradeDescriptions())
            {
                cachedStatUpgrades.Add(statUpgrade.GetType(), statUpgrade);
            }
        }

        if (selectedSupportCharacter != null)
        {
            foreach (StatUpgradeDescription statUpgrade in selectedSupportCharacter.GetAllLatestStatUpgradeDescriptions())
            {
                System.Type statUpgradeType = statUpgrade.GetType();
                StatUpgradeDescription statUpgradeDescription = GetCachedStatUpgradeDescription(statUpgradeType);

                if (statUpgradeDescription == null)
                    cachedStatUpgrades.Add(statUpgradeType, statUpgrade);
                else
                {
                    statUpgradeDescription = statUpgradeDescription.Clone();
                    statUpgradeDescription.Merge(statUpgrade);

                    cachedStatUpgrades[statUpgradeType] = statUpgradeDescription;
                }
            }
        }
    }

    /// <summary>
    /// Called by Restart and RestartTutorial; the fade lasts 0.5 seconds.
    /// </summary>
    public void FadeFromBlack()
    {
        CameraUtils.FadeCamera(0.5f, false);
    }

    /// <summary>
    /// Destroys every existing section, then rebuilds from the start section. Tutorial sections are
    /// only queued as descriptions on the generator here. CreateMissingTrackSections then adds at
    /// most one more section, and the rest arrive frame by frame from LateUpdate.
    /// </summary>
    private void ResetTrackSections(bool startTutorial)
    {
        DestroyActiveTrackSections();
        activeTrackSections = new List<TrackSection>();

        AddNextActiveTrackSection(CreateStartTrackSection());

        if (startTutorial)
        {
            CreateTutorialTrackSections();
        }

        CreateMissingTrackSections();
        UpdateOnTrackChanged();
    }

    /// <summary>
    /// Queues one track section description per tutorial description onto
    /// trackGenerator.nextTrackSectionDescriptions, in the order FindDescriptions returns them.
    /// </summary>
    private void CreateTutorialTrackSections()
    {
        var tutorialDescriptions = DescriptionDatabase.FindDescriptions<TutorialDescription>();
        for (var i = 0; i < tutorialDescriptions.Count; i++)
        {
            var trackSectionDescription = DescriptionDatabase.FindDescription(tutorialDescriptions[i].trackSectionId) as TrackSectionDescription;
            trackGenerator.nextTrackSectionDescriptions.Add(trackSectionDescription);
        }
    }

    /// <summary>
    /// Looks up the fixed start section description by id and generates it against the current
    /// level context.
    /// </summary>
    private TrackSection CreateStartTrackSection()
    {
        TrackSectionDescription startTrackSectionDescription = DescriptionDatabase.FindDescription(160500) as TrackSectionDescription;
        return trackGenerator.generateNextTrackSection(startTrackSectionDescription, levelContext);
    }

    private TrackSection CreateLandingTrackSection(string theme)
    {
        return trackGenerator.generateNextTrackSection(FindLandingTrackSectionDescription(theme), levelContext);
    }

    /// <summary>
    /// Prefers the section TrackGenerator.FindTrackSection returns for "landing" and the theme, and
    /// falls back to the description with id 160501 when none is found. ExitFlightMode passes a
    /// null theme.
    /// </summary>
    private TrackSectionDescription FindLandingTrackSectionDescription(string theme)
    {
        var trackSectionDescription = TrackGenerator.FindTrackSection("landing", theme);

        if (trackSectionDescription == null)
        {
            trackSectionDescription = DescriptionDatabase.FindDescription(160501) as TrackSectionDescription;
        }
        return trackSectionDescription;
    }

    /// <summary>
    /// Leaves activeTrackSections null; ResetTrackSections assigns a new list right after.
    /// </summary>
    private void DestroyActiveTrackSections()
    {
        if (activeTrackSections != null)
        {
            foreach (TrackSection section in activeTrackSections)
                section.Destroy();
                
            activeTrackSections = null;
        }
    }

    /// <summary>
    /// Returns how many sections at the front of the list can be destroyed. It walks backwards from
    /// the section before the current one (or before the tutorial section, which holds sections
    /// back during a tutorial). It stops at the first section whose end point is more than 15 units
    /// from the player horizontally; that section and all older ones go. Example: current at index
    /// 3, section 2 ends 10 units away and section 1 ends 20 away, so it returns 2 and indexes 0
    /// and 1 are removed. If the reference section is not in the list, IndexOf gives -1 and nothing
    /// is removed.
    /// </summary>
    private int GetRemoveTrackCount()
    {
        int currentIndex;

        if (currentTutorialTrackSection != null)
            currentIndex = activeTrackSections.IndexOf(currentTutorialTrackSection);
        else
            currentIndex = activeTrackSections.IndexOf(currentTrackSection);

        for (int i = currentIndex - 1; i >= 0; i--)
        {
            TrackSection trackSection = activeTrackSections[i];

            if (TrackSectionEndPointHorizontalDistanceToPoint(trackSection, playerController.cachedTransform.position) > 15f)
                return i + 1;
        }

        return 0;
    }

    /// <summary>
    /// Destroys the first count sections and drops them from the list. The count is clamped to the
    /// list size, and zero or less does nothing and leaves tracksChanged unset.
    /// </summary>
    private void RemoveActiveTracks(int count)
    {
        count = Mathf.Min(count, activeTrackSections.Count);
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                var trackSection = activeTrackSections[i];
                trackSection.Destroy();
            }
            activeTrackSections.RemoveRange(0, count);
            tracksChanged = true;
        }
    }

    /// <summary>
    /// Ignores height, so climbs and drops don't change the removal distance.
    /// </summary>
    private float TrackSectionEndPointHorizontalDistanceToPoint(TrackSection trackSection, Vector3 point)
    {
        Vector3 diff = trackSection.endPoint.position - point;
        diff.y = 0;
        return diff.magnitude;
    }

    /// <summary>
    /// Measures the track ahead: the horizontal distance from the player's closest point on the
    /// current path to that section's end, plus the horizontal length of every later section. With
    /// no current section, as during a mid-game reset, every section counts in full.
    /// </summary>
    private float GetVisibleTrackLength()
    {
        float totalLength = 0.0f;
        if (currentTrackSection != null)
        {
            int currentIndex = activeTrackSections.IndexOf(currentTrackSection);

            Vector3 diff = currentTrackSection.endPoint.position - currentTrackSection.GetClosestPointOnPathFromPoint(playerController.cachedTransform.position);
            diff.y = 0;
            totalLength += diff.magnitude;

            for (int i = currentIndex + 1; i < activeTrackSections.Count; i++)
            {
                totalLength += activeTrackSections[i].GetHorizontalLength();
            }
        }
        else
        {
            for (int i = 0; i < activeTrackSections.Count; i++)
            {
                totalLength += activeTrackSections[i].GetHorizontalLength();
            }
        }

        return totalLength;
    }

    /// <summary>
    /// Generates at most one section per call, because createCountAllowed starts at 1 and is
    /// post-decremented in the condition. Example: 100 units visible (below 130) with 10 sections,
    /// so one section is added and the counter is spent. Nothing is added once 16 sections exist or
    /// 130 units lie ahead.
    /// </summary>
    private void CreateMissingTrackSections()
    {
        var createCountAllowed = 1;
        var visibleLength = GetVisibleTrackLength();
        while (visibleLength < visibleTrackLength && activeTrackSections.Count < maxSections && createCountAllowed-- > 0)
        {
            var nextTrackSection = trackGenerator.generateNextTrackSection(levelContext);
            AddNextActiveTrackSection(nextTrackSection);

            visibleLength += nextTrackSection.GetHorizontalLength();
        }
    }

    /// <summary>
    /// Links the new section after the current last one and gives it a cumulative path offset: a
    /// previous offset of 50 with path length 30 gives 80. The first section in an empty list keeps
    /// whatever offset the generator or caller set. Each added section is also recorded in the
    /// level context history.
    /// </summary>
    private void AddNextActiveTrackSection(TrackSection newTrackSection)
    {
        if (activeTrackSections.Count > 0)
        {
            var previousTrackSection = activeTrackSections[activeTrackSections.Count - 1];
            previousTrackSection.nextTrackSection = newTrackSection;
            newTrackSection.totalPreviousPathLength = previousTrackSection.totalPreviousPathLength + previousTrackSection.GetPathLength();
        }

        activeTrackSections.Add(newTrackSection);

        levelContext.AddTrackSectionDescriptionToHistory(newTrackSection);

        tracksChanged = true;
    }

    /// <summary>
    /// Compares list positions; a section missing from the list gets index -1 and so counts as
    /// earlier whenever the current section is in the list.
    /// </summary>
    private bool IsTrackSectionBeforeCurrentTrackSection(TrackSection trackSection)
    {
        return activeTrackSections.IndexOf(trackSection) < activeTrackSections.IndexOf(currentTrackSection);
    }

    /// <summary>
    /// The water surface sits at the current section's lowest point minus its description's water
    /// depth; this needs a current section.
    /// </summary>
    public float GetWaterY()
    {
        return currentTrackSection.GetLowestPointY() - currentTrackSection.trackSectionDescription.waterDepth;
    }

    /// <summary>
    /// Effects are borrowed from the pool group rather than freshly instantiated; the group is
    /// cleared on Restart and destroyed in OnDestroy.
    /// </summary>
    public GameObject InstantiateEffectGameObject(string name)
    {
        return effectPoolGroup.BorrowGameObject(name);
    }

    public GameObject InstantiateEffectGameObject(GameObject effect)
    {
        return effectPoolGroup.BorrowGameObject(effect);
    }

    public GameObjectPool GetEffectPool(GameObject effect)
    {
        return effectPoolGroup.GetPool(effect);
    }

    /// <summary>
    /// Ends the run. The interstitial ad is enabled and preloaded first. After the delay, the
    /// token, letter and game-over notifications go out, and the resource panel replaces the HUD.
    /// If the challenge progress menu shows, the coroutine waits for it to close before banking
    /// coins. Fractional coins are floored, so 12.7 adds 12, and experience rises by 1. Only a
    /// strictly higher score becomes the new high score and shows the high score panel instead of
    /// the game-over panel; the game is saved in both branches.
    /// </summary>
    private IEnumerator ShowGameOverMenu(float delay)
    {
        BradevioMainController.instance.disableInterstitialAd = false;
        InterstitialAdManager.PreloadInterstitialAd(10001, false);

        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        if (tokens > 0)
        {
            GameEventManager.instance.NotifyTokenEarned(tokens);
        }

        if (lettersCollected != null && lettersCollected.Count > 0)
        {
            GameEventManager.instance.NotifyLettersEarned(lettersCollected);
        }

        GameEventManager.instance.NotifyGameOver();

        Menus.instance.resourcePanel.SetActive(true);
        hudPanel.SetActive(false);

        if (Menus.instance.challengeProgressMenu.TryToShow())
        {
            yield return StartCoroutine(Menus.instance.challengeProgressMenu.menuBase.WaitUntilDeactivated());
        }

        MainController.instance.localPlayer.coins += Mathf.FloorToInt(coins);
        MainController.instance.localPlayer.exp += 1;

        if (score > MainController.instance.localPlayer.highScore)
        {
            MainController.instance.localPlayer.highScore = score;
            gameHighScoreShowPanel.SetActive(true);
            MainController.instance.SaveGame();
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            MainController.instance.disableGameReloadOnResume = false;
        }
        else
        {
            gameOverPanel.SetActive(true);
            MainController.instance.SaveGame();
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            MainController.instance.disableGameReloadOnResume = false;
        }
    }

    /// <summary>
    /// Ticks each active section while unpaused, including after the player has died.
    /// </summary>
    public void Update()
    {
        if (gamePaused)
        {
            return;
        }

        // The count is read once, before the loop.
        int count = activeTrackSections.Count;
        for (int i = 0; i < count; i++)
        {
            activeTrackSections[i].Update();
        }
    }

    /// <summary>
    /// Runs only while the player is alive and unpaused, and the order matters. The current section
    /// advances before the player position reaches the level context. Removal is measured from that
    /// updated current section. New sections are generated after removal, so the section cap counts
    /// the shortened list.
    /// </summary>
    public void LateUpdate()
    {
        if (IsGamePlaying())
        {
            UpdateCurrentTrackSection();

            levelContext.SetNewPlayerPosition(playerController.cachedTransform.position);

            RemoveActiveTracks(GetRemoveTrackCount());
            CreateMissingTrackSections();

            if (tracksChanged)
            {
                UpdateOnTrackChanged();
            }

            ScoreUpdatedEvent.Fire(score);
            DistanceUpdatedEvent.Fire(distance);
        }
    }

    /// <summary>
    /// Tries revival sources in order: the free lifeline from the upgrade, then an active extra
    /// life powerup, and only then the extra life popup. The lifeline consumes nothing, so it
    /// revives on every death while the player is still inside its distance.
    /// </summary>
    public void OnDying()
    {
        bigTextPanel.gameObject.SetActive(false);

        if (HasValidLifeLine())
        {
            StartCoroutine(RestartWithExtraLife(1.5f, "Powerup/LifeLineAnimation"));
        }else {

            ExtraLifePowerup extraLifePowerup = playerController.GetActivePowerup<ExtraLifePowerup>();

            if (extraLifePowerup != null)
            {
                extraLifePowerup.Finish();
                StartCoroutine(RestartWithExtraLife(1.5f, "Powerup/ExtraLifeAnimation"));
            }
            else
            {
                AlvaraHelper.U3dGetVideoReady();
                StartCoroutine(ShowExtraLifePopupMenu());

            }
        }
    }

    /// <summary>
    /// Example: a free-life upgrade giving 500 revives a death at 480 but not one at 520; with no
    /// upgrade the value stays 0 and this returns false.
    /// </summary>
    private bool HasValidLifeLine()
    {
        float freeLifeDistance = GetUpgradedValue<FreeLifeStatUpgradeDescription>(0);
        return freeLifeDistance > 0 && distance <= freeLifeDistance;
    }

    /// <summary>
    /// Waits one second, then offers the friend popup when friendScoreMarker returns a user and the
    /// plain popup otherwise. The HUD is swapped for the resource panel.
    /// </summary>
    private IEnumerator ShowExtraLifePopupMenu()
    {
        yield return new WaitForSeconds(1f);

        Social.GameUser nextFriendToBeat = friendScoreMarker.GetNextValidGameUser(false);

        if (nextFriendToBeat != null)
        {
            Menus.instance.extraLifePopupFriendMenu.Show(nextFriendToBeat);
        }
        else
        {
            Menus.instance.extraLifePopupMenu.Show();
        }

        hudPanel.SetActive(false);

        Menus.instance.resourcePanel.SetActive(true);

    }

    /// <summary>
    /// Looks up the same description id used in Awake. If no item is owned, the game-over menu
    /// opens at once. Otherwise the item is removed from the inventory, the used counter rises and
    /// the player is revived without delay.
    /// </summary>
    public void OnExtraLifePopupCompleted()
    {
        Powerups.PowerupDescription powerupDescription = DescriptionDatabase.FindDescription<Powerups.PowerupDescription>(60014);
        Item.BaseItem item = MainController.instance.localPlayer.FindItem(powerupDescription);

        if (item == null)
        {
            StartCoroutine(ShowGameOverMenu(0f));
        }
        else
        {
            MainController.instance.localPlayer.RemoveItem(item);
            Menus.instance.resourcePanel.SetActive(false);
            _extraLifeUsed++;

            StartCoroutine(RestartWithExtraLife(0f, "Powerup/ExtraLifeAnimation"));

            GameEventManager.instance.NotifyPowerupUsed(powerupDescription);
        }
    }

    /// <summary>
    /// Tutorial deaths never end the run; after 1.5 seconds the player goes back to the tutorial
    /// restart point.
    /// </summary>
    public void OnDyingInTutorial()
    {
        bigTextPanel.gameObject.SetActive(false);

        StartCoroutine(RestartTutorialWithDelay());
    }

    /// <summary>
    /// Waits for the delay, spawns the revival animation under dynamicUI and polls until that
    /// object has been destroyed, which makes Unity's null check true. It then fades from white,
    /// restores the HUD, swaps the current section for a landing section, puts the player at its
    /// start, and re-enables and snaps the chase camera.
    /// </summary>
    public IEnumerator RestartWithExtraLife(float delay, string animationPrefabName)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        GameObject extraLifeAnimation = GameObjectUtils.InstantiateGameObject(animationPrefabName, dynamicUI);

        while (extraLifeAnimation != null)
        {
            yield return new WaitForEndOfFrame();
        }

        CameraUtils.FadeCamera(0.5f, Color.white, false);
        hudPanel.SetActive(true);

        ReplaceCurrentTrackSectionWithLandingTrackSection();
        instance.ResetPlayerPositionAtCurrentTrack(Vector3.zero);

        MonsterChaseCamera chaseCam = Camera.main.GetComponent<MonsterChaseCamera>();
        chaseCam.enabled = true;
        chaseCam.ResetCameraInstantly();
    }

    public IEnumerator RestartTutorialWithDelay()
    {
        yield return new WaitForSeconds(1.5f);
        RestartTutorial();
    }

    /// <summary>
    /// Returns the player to the section and position recorded by StartTutorial; score and other
    /// run state are not reset.
    /// </summary>
    public void RestartTutorial()
    {
        FadeFromBlack();

        SetCurrentTrackSection(currentTutorialTrackSection);
        ResetPlayerPosition(tutorialRestartPosition);

        MonsterChaseCamera chaseCam = Camera.main.GetComponent<MonsterChaseCamera>();
        chaseCam.enabled = true;
        chaseCam.ResetCameraInstantly();

        bigTextPanel.ShowText(LocalizationUtils.Get("TutorialTryAgain"), 2f);
    }

    /// <summary>
    /// Places the player as far into the current section as the travelled distance implies, along
    /// the start point's forward direction. Example: distance 230 and totalPreviousPathLength 200
    /// put the player 30 units in, plus the offset.
    /// </summary>
    public void ResetPlayerPositionWithSameDistanceTravelled(Vector3 offset)
    {
        Vector3 position = currentTrackSection.startPoint.position;

        position += (currentTrackSection.startPoint.rotation * (Vector3.forward * (distance - currentTrackSection.totalPreviousPathLength)));
        position += offset;

        ResetPlayerPosition(position);
    }

    public void ResetPlayerPositionAtCurrentTrack(Vector3 offset)
    {
        ResetPlayerPosition(currentTrackSection.startPoint.position + offset);
    }

    /// <summary>
    /// After the move, the level context is re-projected onto the path so distance tracking
    /// continues from the new spot.
    /// </summary>
    public void ResetPlayerPosition(Vector3 position)
    {
        playerController.ResetPosition(position);
        levelContext.ResetPlayerPositionOnTrackPath(playerController.cachedTransform.position);
    }

    /// <summary>
    /// Removes the current section and every older one, so the list then starts with the section
    /// after it. The replacement takes the old end point and an offset equal to the next section's
    /// offset minus its own path length, so in path distance it ends where the next one begins.
    /// Example: next offset 300 and replacement length 40 give 260. If no section is left, the
    /// replacement is not linked and keeps its own offset. It is not added to the level context
    /// history.
    /// </summary>
    public void ReplaceCurrentTrackSection(TrackSection replacement)
    {
        DirectionalPoint3 endPoint = currentTrackSection.endPoint;
        RemoveActiveTracks(activeTrackSections.IndexOf(currentTrackSection) + 1);

        replacement.SetEndPoint(endPoint);

        if (activeTrackSections.Count > 0)
        {
            replacement.nextTrackSection = activeTrackSections[0];
            replacement.totalPreviousPathLength = replacement.nextTrackSection.totalPreviousPathLength - replacement.GetPathLength();
        }

        activeTrackSections.Insert(0, replacement);
        SetCurrentTrackSection(replacement);
    }

    /// <summary>
    /// When the current section ends a theme, the next section's theme is used, so a next section
    /// must exist in that case.
    /// </summary>
    public void ReplaceCurrentTrackSectionWithLandingTrackSection()
    {
        string theme;

        if (currentTrackSection.trackSectionDescription.themeEnd)
        {
            theme = currentTrackSection.nextTrackSection.trackSectionDescription.theme;
        }
        else
        {
            theme = currentTrackSection.trackSectionDescription.theme;
        }

        ReplaceCurrentTrackSection(CreateLandingTrackSection(theme));
    }

    /// <summary>
    /// Pausing saves the time scale and stops time; unpausing restores the saved scale. Setting
    /// true while already paused still hides the resume countdown panel, so a running countdown is
    /// cancelled if the options menu reopens or the app is backgrounded.
    /// </summary>
    public bool gamePaused
    {
        get { return _gamePaused; }

        set
        {
            if (_gamePaused != value)
            {
                _gamePaused = value;

                if (_gamePaused)
                {
                    gamePausedTimeScale = Time.timeScale;
                    Time.timeScale = 0;
                    Screen.sleepTimeout = SleepTimeout.NeverSleep;
                }
                else
                {
                    Time.timeScale = gamePausedTimeScale;

                    if (!playerController.IsDead())
                    {
                        Screen.sleepTimeout = SleepTimeout.NeverSleep;
                    }

                }
            }

            if (_gamePaused)
            {
                if (resumeCountDownPanel.activeSelf)
                {
                    resumeCountDownPanel.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Resume path used when the app returns to the foreground. A dead player goes through
    /// ResumePausedGame, which unpauses directly. A live player goes through it only when none of
    /// the four listed menus is open.
    /// </summary>
    public void MenusResumePausedGameCountDown()
    {
        if (playerController.IsDead())
        {
            ResumePausedGame();
        }
        else if (!Menus.instance.optionsMenu.gameObject.activeSelf
              && !Menus.instance.HelpSpritePopup.gameObject.activeSelf
              && !Menus.instance.supportCharacterMenu.gameObject.activeSelf
              && !Menus.instance.purchaseFinishedMenu.gameObject.activeSelf
              )
        {
            ResumePausedGame();
        }
    }

    /// <summary>
    /// Unpauses immediately, without the countdown, when none of the four listed menus is open.
    /// </summary>
    public void MenusResumePausedGame()
    {
        if (!Menus.instance.optionsMenu.gameObject.activeSelf
           && !Menus.instance.HelpSpritePopup.gameObject.activeSelf
           && !Menus.instance.supportCharacterMenu.gameObject.activeSelf
            && !Menus.instance.purchaseFinishedMenu.gameObject.activeSelf
              )
        {
            MainGame.instance.gamePaused = false;
        }
    }

    /// <summary>
    /// Reapplies the music and sound preferences, which default to off. For a live player it shows
    /// the countdown panel, or restarts the countdown if the panel is already showing, and leaves
    /// the game paused; a dead player is unpaused at once. When the game is not paused, only the
    /// preferences are reapplied.
    /// </summary>
    public void ResumePausedGame()
    {
        SettingManager.instance.SetMusic(Prefs.GetBool("music", false));
        SettingManager.instance.SetSound(Prefs.GetBool("sound", false));

        Debug.Log("u3d ResumePausedGame");
        if (gamePaused)
        {
            if (!playerController.IsDead())
            {
                if (resumeCountDownPanel.activeSelf)
                {
                    resumeCountDownPanel.GetComponent<ResumeCountDown>().Restart();
                }
                else
                {
                    resumeCountDownPanel.SetActive(true);
                }
                Debug.Log("u3d ResumePausedGame  gamePaused = true; ");

                friendScoreMarker.UpdateVisibility();

            }
            else
            {
                gamePaused = false;
                Debug.Log("u3d ResumePausedGame playerController=dead gamePaused = false; ");
            }
        }


    }

    /// <summary>
    /// Moves at most one section forward per frame; the next section may be null if none has been
    /// generated yet.
    /// </summary>
    private void UpdateCurrentTrackSection()
    {
        if (currentTrackSection.IsPointPastTrackSection(playerController.cachedTransform.position))
            SetCurrentTrackSection(currentTrackSection.nextTrackSection);
    }

    /// <summary>
    /// Fires exit on the old section and enter on the new one; either may be null, as in
    /// ResetTrackSectionsMidGame.
    /// </summary>
    private void SetCurrentTrackSection(TrackSection newTrackSection)
    {
        if (currentTrackSection != null)
        {
            currentTrackSection.OnPlayerExit();
        }

        currentTrackSection = newTrackSection;

        if (currentTrackSection != null)
        {
            currentTrackSection.OnPlayerEnter();
        }
    }

    /// <summary>
    /// A section marked as ending its mode reports Normal, so flight and similar modes stop on that
    /// section.
    /// </summary>
    public TrackSectionMode GetCurrentTrackSectionMode()
    {
        if (currentTrackSection == null || currentTrackSection.trackSectionDescription.modeEnd)
            return TrackSectionMode.Normal;
        else
            return currentTrackSection.trackSectionDescription.trackSectionMode;
    }

    /// <summary>
    /// Restores the time scale in case the scene is torn down while paused, releases pooled
    /// effects, unhooks the options menu if Menus still exists, and clears the static prefab cache.
    /// </summary>
    public void OnDestroy()
    {
        RemoveInstance();

        Time.timeScale = 1f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        MainController.instance.disableGameReloadOnResume = false;

        effectPoolGroup.Destroy();
        fishPickupGenerator.Destroy();

        if (Menus.instance != null)
        {
            Menus.instance.optionsMenu.disableEvent -= OnOptionsMenuDisableEvent;
            Menus.instance.optionsMenu.enableEvent -= OnOptionsMenuEnableEvent;
        }
        
        cachedTrackPrefabs = null;
    }

    /// <summary>
    /// Returns the first enabled CameraBehaviour on the main camera, or null when none is enabled;
    /// the search runs on every read.
    /// </summary>
    public CameraBehaviour cameraBehaviour
    {
        get
        {
            CameraBehaviour[] cameraBehaviours = Camera.main.GetComponents<CameraBehaviour>();

            foreach (CameraBehaviour behaviour in cameraBehaviours)
            {
                if (behaviour.enabled)
                {
                    return behaviour;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Null unless the enabled behaviour is a MonsterChaseCamera.
    /// </summary>
    public MonsterChaseCamera monsterChaseCamera
    {
        get
        {
            return cameraBehaviour as MonsterChaseCamera;
        }
    }

    /// <summary>
    /// Enables T on the main camera without disabling any other behaviour.
    /// </summary>
    public void SetCameraBehaviour<T>() where T : CameraBehaviour
    {
        T cameraBehaviour = Camera.main.GetComponent<T>();
        cameraBehaviour.enabled = true;
    }

    private bool IsGamePlaying()
    {
        return !playerController.IsDead() && !gamePaused;
    }

    /// <summary>
    /// Backgrounding the app pauses the game; returning goes through
    /// MenusResumePausedGameCountDown.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            gamePaused = true;
        }
        else
        {
            MenusResumePausedGameCountDown();
        }
    }

    /// <summary>
    /// Marks the current section as the tutorial section and records a restart point as far into it
    /// as the travelled distance, along its start direction. The text is localized before it
    /// reaches the panel.
    /// </summary>
    public void StartTutorial(string text, string iconName)
    {
        currentTutorialTrackSection = currentTrackSection;
        tutorialRestartPosition = currentTutorialTrackSection.startPoint.position;
        tutorialRestartPosition += currentTutorialTrackSection.startPoint.rotation * Vector3.forward * (distance - currentTutorialTrackSection.totalPreviousPathLength);

        tutorialPanel.StartTutorial(LocalizationUtils.Get(text), iconName);
    }

    /// <summary>
    /// The last step clears the tutorial section, which ends IsInTutorial and lets older sections
    /// be removed again, and stores the preference so later runs skip the tutorial. Earlier steps
    /// only advance the panel.
    /// </summary>
    public void CompleteTutorial(bool lastTutorial)
    {
        if (lastTutorial)
        {
            currentTutorialTrackSection = null;
            Prefs.SetValue("tutorial", false);

            tutorialPanel.FinishAll();
            bigTextPanel.ShowText(LocalizationUtils.Get("TutorialCompleted"), 2f);
            friendScoreMarker.UpdateVisibility();
            helpSpriteButton.SetActive(true);


            JumptutorialButton.gameObject.SetActive(false);
            doubleMoneyButton.SetActive(true);
            GameEventManager.instance.NotifyTutorialFinished();
        }
        else
        {
            tutorialPanel.FinishCurrent();
            bigTextPanel.ShowText(LocalizationUtils.Get("TutorialGreatJob"), 2f);
        }
    }

    public void HideTutorialUI()
    {
        tutorialPanel.gameObject.SetActive(false);
    }

    public bool IsInTutorial()
    {
        return currentTutorialTrackSection != null;
    }

    public void RewardCoinsWithFlycons(int coins)
    {
        StartCoroutine(RewardCoinsWithFlyconImpl(coins));
    }

    /// <summary>
    /// Adds coins in chunks of at most 5, with one flying coin icon per chunk, every 0.05 seconds.
    /// Example: 12 coins arrive as 5, 5 and 2. Each chunk changes coins and fires
    /// CoinsUpdatedEvent; zero or negative input adds nothing.
    /// </summary>
    private IEnumerator RewardCoinsWithFlyconImpl(int rewardCoins)
    {
        while (rewardCoins > 0)
        {
            Flycon.CreateInGame(
                InstantiateEffectGameObject("PickupPrefabs/CoinIcon"),
                playerController.cachedTransform,
                CoinIcon.instance.cachedTransform,
                playerController.cachedTransform.position + new Vector3(RandomUtils.RangeFloat(-1,1), RandomUtils.RangeFloat(-1,1), RandomUtils.RangeFloat(-1,1)));

            int coinsToAdd = Mathf.Min(5, rewardCoins);
            coins += coinsToAdd;
            rewardCoins -= coinsToAdd;

            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Checks every active section, including those behind the player that haven't been removed
    /// yet.
    /// </summary>
    public bool HasActiveTrackSectionWithTag(string tag)
    {
        for (int i = 0; i < activeTrackSections.Count; i++)
        {
            if (activeTrackSections[i].trackSectionDescription.HasTag(tag))
            {
                return true;
            }
        }
        return false;
    }

    public bool HasCollectedItem(int descriptionId)
    {
        for (int i = 0; i < itemsCollected.Count; i++)
        {
            if (itemsCollected[i].description.id == descriptionId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first collected item whose description is a T, or null.
    /// </summary>
    public Item.BaseItem FindCollectedItem<T>() where T : Description
    {
        for (int i = 0; i < itemsCollected.Count; i ++)
        {
            if (itemsCollected[i].description is T)
            {
                return itemsCollected[i];
            }
        }
        return null;
    }

    /// <summary>
    /// True from the moment the start animation is created until the current section stops
    /// reporting flight mode.
    /// </summary>
    public bool IsInFlightMode()
    {
        return flightModeStartAnimationGameObject != null || GetCurrentTrackSectionMode() == TrackSectionMode.Flight;
    }

    /// <summary>
    /// Counts as a bonus mode, ends any freeze mode with particles, and keeps the player invincible
    /// while the start animation plays.
    /// </summary>
    public void EnterFlightMode()
    {
        bonusModeCount++;
        ExitFreezeMode(true);

        flightModeStartAnimationGameObject = GameObjectUtils.InstantiateGameObject("Powerup/FlightModeStartAnimation", dynamicUI);

        playerController.invincible = true;

        StartCoroutine(WaitToStartFlightMode(flightModeStartAnimationGameObject));
    }

    /// <summary>
    /// Polls the legacy Animation component until it stops playing. It then destroys the animation
    /// object, ends invincibility, and rebuilds the track from the description with id 160150,
    /// starting 20 units above the origin. Finally it adds the FlightMode component that
    /// GetFlightMode looks for.
    /// </summary>
    private IEnumerator WaitToStartFlightMode(GameObject flightModeStartAnimationGameObject)
    {
        Animation animation = flightModeStartAnimationGameObject.animation;

        while (animation.isPlaying)
        {
            yield return null;
        }

        Destroy(flightModeStartAnimationGameObject);
        this.flightModeStartAnimationGameObject = null;

        playerController.invincible = false;

        ResetTrackSectionsMidGame(DescriptionDatabase.FindDescription<TrackSectionDescription>(160150), new DirectionalPoint3(new Vector3(0f, 20f, 0f), Quaternion.identity));

        gameObject.AddComponent<FlightMode>();
        FlightMeterUpdatedEvent.Fire();
    }

    /// <summary>
    /// Resets the meter only when a FlightMode component exists, but always rebuilds the track from
    /// a landing section at the origin.
    /// </summary>
    public void ExitFlightMode()
    {
        FlightMode flightMode = GetFlightMode();
        if (flightMode != null)
        {
            Destroy(flightMode);
            flightMeter = GetUpgradedValue<FlightMeterStartStatUpgradeDescription>(0f);
        }

        ResetTrackSectionsMidGame(FindLandingTrackSectionDescription(null), DirectionalPoint3.zero);
        FlightMeterUpdatedEvent.Fire();
    }

    public FlightMode GetFlightMode()
    {
        return gameObject.GetComponent<FlightMode>();
    }

    /// <summary>
    /// Clears the whole track and starts a new chain at startPoint. The level context's last end
    /// point decides where generation begins. The first section's offset is set to the distance
    /// travelled, so score keeps counting from where it was. With a null description, the first
    /// section comes from CreateMissingTrackSections instead, which adds one because the list is
    /// empty.
    /// </summary>
    public void ResetTrackSectionsMidGame(TrackSectionDescription startingTrackSectionDescription, DirectionalPoint3 startPoint)
    {
        // Reset track sections
        RemoveActiveTracks(activeTrackSections.Count);
        SetCurrentTrackSection(null);
        
        levelContext.lastTrackSectionEndPoint = startPoint;

        if (startingTrackSectionDescription != null)
        {
            TrackSection flightModeTrackSection = trackGenerator.generateNextTrackSection(startingTrackSectionDescription, levelContext);
            flightModeTrackSection.totalPreviousPathLength = levelContext.distanceTravelled;
            AddNextActiveTrackSection(flightModeTrackSection);
        }

        CreateMissingTrackSections();
        SetCurrentTrackSection(activeTrackSections[0]);

        instance.ResetPlayerPosition(startPoint.position);

        MonsterChaseCamera chaseCam = Camera.main.GetComponent<MonsterChaseCamera>();
        chaseCam.ResetCameraInstantly();
    }

    /// <summary>
    /// The skybox shows if any active section allows it; an empty list hides it.
    /// </summary>
    private bool IsSkyBoxVisible()
    {
        foreach (TrackSection section in activeTrackSections)
        {
            if (!section.trackSectionDescription.hideSkyBox)
                return true;
        }

        return false;
    }

    private void UpdateSkyboxVisibility()
    {
        skyBoxContainer.gameObject.SetActive(IsSkyBoxVisible());
    }

    private void UpdateWaterVisibility()
    {
    }

    /// <summary>
    /// Clears the change flag before refreshing the visibility that depends on the track list.
    /// </summary>
    public void UpdateOnTrackChanged()
    {
        tracksChanged = false;

        UpdateSkyboxVisibility();
        UpdateWaterVisibility();
    }

    /// <summary>
    /// Returns value unchanged when no upgrade of type T is cached. Example: with no FreeLife
    /// upgrade, 0 stays 0.
    /// </summary>
    public float GetUpgradedValue<T>(float value) where T : StatUpgradeDescription
    {
        StatUpgradeDescription statUpgradeDescription = GetCachedStatUpgradeDescription(typeof(T));

        if (statUpgradeDescription != null)
        {
            value = statUpgradeDescription.ModifyValue(value);
        }
        return value;
    }

    /// <summary>
    /// Null when the type has no entry in the cache.
    /// </summary>
    private StatUpgradeDescription GetCachedStatUpgradeDescription(System.Type statUpgradeType)
    {
        StatUpgradeDescription value;
        if (cachedStatUpgrades.TryGetValue(statUpgradeType, out value))
        {
            return value;
        }
        return null;
    }

    /// <summary>
    /// Entering freeze mode while it is active resets the existing component instead of adding a
    /// second one.
    /// </summary>
    public void EnterFreezeMode()
    {
        FreezeMode freezeMode = gameObject.GetComponent<FreezeMode>();

        if (freezeMode == null)
        {
            gameObject.AddComponent<FreezeMode>();
        }
        else
        {
            freezeMode.Reset();
        }
    }

    public void ExitFreezeMode(bool addParticles)
    {
        FreezeMode freezeMode = GetComponent<FreezeMode>();
        if (freezeMode != null)
        {
            freezeMode.Remove(addParticles);
        }
    }

    /// <summary>
    /// Takes the first task of the weekly challenge; null if that task is not a CollectibleTask.
    /// </summary>
    public CollectibleTask GetWeeklyChallengeCollectibleTask()
    {
        return ChallengeManager.instance.weeklyChallengeItem.tasks[0] as CollectibleTask;
    }

    /// <summary>
    /// Only letters still listed as needed count, and one occurrence is moved per call. Example:
    /// left [A, B, A]; collecting A gives left [B, A] and collected [A], while collecting C changes
    /// nothing.
    /// </summary>
    public void AddLetterCollected(char letter)
    {
        int letterLeftIndex = lettersLeft.IndexOf(letter);

        if (letterLeftIndex >= 0)
        {
            lettersLeft.RemoveAt(letterLeftIndex);
            lettersCollected.Add(letter);
        }
    }

    /// <summary>
    /// Falls back to 0 when there is no current section, as during a mid-game reset.
    /// </summary>
    public float GetCurrentTrackCameraHeightAtPosition(Vector3 position)
    {
        if (currentTrackSection != null)
        {
            return currentTrackSection.GetCameraHeightAtPoint(position);
        }

        return 0.0f;
    }

    /// <summary>
    /// The raw amount goes to star score and any upgrade gain goes to bonus score. Example: 10
    /// points with an upgrade giving 12 add 10 to star score and 2 to bonus score; an upgrade that
    /// lowers the value adds nothing to bonus. The score event can fire twice per call.
    /// </summary>
    public void AddStarScore(float starScoreToAdd)
    {
        starScore += starScoreToAdd;
        float difference = GetUpgradedValue<ScoreStatUpgradeDescription>(starScoreToAdd) - starScoreToAdd;

        if (difference > 0)
        {
            bonusScore += difference;
        }
    }
}
