/*
 * Holds one scene reference to each menu screen, popup and shared menu object, so other scripts
 * reach them through Menus.instance instead of searching the scene. Awake registers this component
 * with SingletonBehaviour and OnDestroy removes it, and instance reads it back through
 * GetInstance. Most fields are set in the scene; two are set at runtime, as their own comments
 * say.
 */
using UnityEngine;
using Utils;

/// <summary>
/// Every screen and popup of the menus, set in the scene, reached through Menus.instance.
/// </summary>
public class Menus : SingletonBehaviour {
	public MenuBase AchievementMenu;
	public Alert alert;
	public BeginnerCoursePanel beginPanel;
	public UISprite bgfade;
	public BoosterSelectionMenu boosterSelectionMenu;
	public BuyEnergyMenu buyEnergyMenu;
	public ChallengeProgressMenu challengeProgressMenu;
	public FeedPostMenu characterUnlockMenu;
	public CoinDoublerPopup coinDoublerPopup;
	public CoinShopMenu coinShopMenu;
	/// <summary>
	/// The menu an in-app purchase was started from (set by IAPShopEntry).
	/// </summary>
	public MenuBase courentMenuBase;
	public ExtraLifePopupMenu extraLifePopupFriendMenu;
	public ExtraLifePopupMenu extraLifePopupMenu;
	public ExtraLifePopupMenu extraLifePopupMenuSeeMovie;
	public ShareMenu facebookShareMenu;
	public GameOverPackagePopup GameOverPackagePopup;
	public GeneralConfirmMenu generalConfirmMenu;
	public GameObject HelpIn;
	public GameObject HelpOut;
	public MenuBase HelpSpritePopup;
	public InfoAlert infoAlert;
	public StarterPackPopup lastChanceStarterPackPopup;
	public LevelUpMenu levelUpMenu;
	public GameObject loadingScreen;
	public MenuBase LoadPanel;
	public GameObject LunPan;
	/// <summary>
	/// Set by the button itself when it is enabled.
	/// </summary>
	public MerchandisingStarterPackButton merchandisingStarterPackButton;
	public MovieButtonURL movieButton;
	public JinQiHuoDongPopup newYearPackage;
	public NotEnoughResourcePopup notEnoughCashPopup;
	public NotEnoughResourcePopup notEnoughCoinsPopup;
	public OptionsMenu optionsMenu;
	public PenguinSelectionMenu penguinSelectionMenu;
	public GameObject PhotoLayoutSahrePanel;
	public PurchaseConfirmMenu purchaseConfirmMenu;
	public PurchaseFinishedMenu purchaseFinishedMenu;
	public GameObject RedPointTop;
	public GameObject resourcePanel;
	public SendRequestsPanel sendRequestsMenu;
	public ShowName showName;
	public StampCardPanel stampCardMenu;
	public StarterPackPopup starterPackPopup;
	public SubmitPhonePopup submitPhonePopup;
	public SubmitPhonePopup submitPhonePopup_yli;
	public SupportCharacterPopup supportCharacterLevelUpPopup;
	public SupportCharacterMenu supportCharacterMenu;
	public SupportCharacterPopup supportCharacterSelectPopup;
	public SupportCharacterPopup supportCharacterUnlockedPopup;
	public ShareMenu twitterShareMenu;
	public DaLunPanPopup xingyunLunPanpopup;

	/// <summary>
	/// This is looked up through SingletonBehaviour each time it is read and is not cached here, so
	/// it follows the registration made in Awake and removed in OnDestroy.
	/// </summary>
	public static Menus instance {
		get {
			return GetInstance<Menus>();
		}
	}

	/// <summary>
	/// Unity runs Awake before any Start, so registering here lets other scripts use Menus.instance
	/// from their own Start methods.
	/// </summary>
	private void Awake() {
		RegisterInstance();
	}

	/// <summary>
	/// This undoes the registration from Awake when the object is destroyed, so instance stops
	/// returning this component.
	/// </summary>
	private void OnDestroy() {
		RemoveInstance();
	}
}
