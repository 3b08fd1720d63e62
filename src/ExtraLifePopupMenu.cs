using UnityEngine;
using Utils;
using Powerups;

/// <summary>
/// Represents a menu that pops up when the player is failed to continue into the game.
/// </summary>
public class ExtraLifePopupMenu : MenuElement {
	
	/// <summary>
	/// The title label.
	/// </summary>
	public UILabel titleLabel;
	
	/// <summary>
	/// The first description label.
	/// </summary>
	public UILabel descriptionLabel1;
	
	/// <summary>
	/// The second description label.
	/// </summary>
	public UILabel descriptionLabel2;
	
	/// <summary>
	/// The player portrait.
	/// </summary>
	public PlayerPortrait portrait;
	
	/// <summary>
	/// The friend user.
	/// </summary>
	public Social.GameUser friendUser;
	
	/// <summary>
	/// Indicates whether this MonoBehaviour's Start method has been executed.
	/// </summary>
	private bool started = false;
	
	/// <summary>
	/// Never read in this class.
	/// </summary>
	private float startTime;
	// Indicates whether the menu has been inactive since it was last checked.
	private bool paused = false;
	
	/// <summary>
	/// Description for the in game extra life. Used to set the cost label.
	/// </summary>
	public IngameExtraLifePowerupDescription inGameExtraLifeDescription;
	
	void Awake() {
		// Both this menu and the buy button look up the same description ID, 60014.
		inGameExtraLifeDescription = DescriptionDatabase.FindDescription<IngameExtraLifePowerupDescription>(60014); 
	}
	
	void OnEnable() {
		// Before Start the labels are not yet set; Start calls OnEnable once so the first show is
		// filled in.
		if (started) {
			string name = LocalizationUtils.Get(MainGame.instance.selectedPenguin.penguinDescription.name);
			// The name replacement must be set before the title lookup that uses it.
			LocalizationUtils.SetTempReplacementText("name", name);
			titleLabel.text = LocalizationUtils.Get("SavePenguin");
			
			if (this.portrait != null && this.friendUser != null) {
				RefreshFriend();
			} else {
				RefreshNoFriend();
			}
		}
	}
	
	private void RefreshFriend() {
		this.portrait.SetGameUser(this.friendUser);
		float myScore = MainGame.instance.score;
		// Reads the friend's high score for the ID 80001.
		float otherScore = this.friendUser.GetHighScore(80001);
		
		// The gap is rounded down; for example 1200.7 minus 1000.2 gives "200". It can be negative
		// if the current score is already higher.
		LocalizationUtils.SetTempReplacementText("amount", Mathf.FloorToInt(otherScore - myScore).ToString());
		descriptionLabel1.text = LocalizationUtils.Get("OnlyScoreAmountMoreToBeat");
		
		// The name replacement is reset to the friend's name after the title has already used the
		// penguin's name.
		LocalizationUtils.SetTempReplacementText("name", this.friendUser.name);
		this.descriptionLabel2.text = LocalizationUtils.Get("PlayersHighScore");
	}
	
	private void RefreshNoFriend() {
		float lastHighScore = MainController.instance.localPlayer.highScore;
		float currentScore = MainGame.instance.score;
		
		// Equal scores count as already at the high score.
		if (lastHighScore > currentScore) {
			LocalizationUtils.SetTempReplacementText("amount", Mathf.FloorToInt(lastHighScore - currentScore).ToString());
			descriptionLabel1.text = LocalizationUtils.Get("OnlyScoreAmountMoreToBeatYourHighScore");
		} else {
			descriptionLabel1.text = LocalizationUtils.Get("ExtendYourHighScoreFurther");
		}
	}
	
	// Use this for initialization
	void Start () {
		started = true;
		OnEnable();
	}
	
	public void Show() {
		Show(null);
	}

	void OnDisable() {
		AlvaraHelper.U3dAdvertisementBannerClose();
	}

	/// <summary>
	/// Show the extra life popup menu with the provided friendUser
	/// </summary>
	/// <param name="friendUser">The friend user of which the high score is displayed.</param>
	public void Show(Social.GameUser friendUser) {
		// The banner opened here is closed in OnDisable.
		AlvaraHelper.U3dAdvertisementBanner();
		// A null friend selects the no-friend text on enable.
		this.friendUser = friendUser;
		menuBase.Activate();
	}
	
	void Update () {
		if (menuBase.IsActive()) {
			// The flag only records whether the menu was inactive at some point since it was last
			// active.
			if (paused) {
				paused = false;
			}
		} else {
			paused = true;
		}
	}
}
