using UnityEngine;
using Powerups;
using System.Collections;
using System.Collections.Generic;
using Utils;

/// <summary>
/// Represents the main score screen shown when the player dies.
/// </summary>
public class GameOverMenu : MonoBehaviour {
  /// <summary>
  /// The label that displays the total score.
  /// </summary>
  public UILabel totalScoreLabel;
	
  /// <summary>
  /// The label that displays the distance score in game.
  /// </summary>
  public UILabel distanceScoreLabel;
	
  /// <summary>
  /// The label that displays the star score in game.
  /// </summary>
  public UILabel starScoreLabel;
	
  /// <summary>
  /// The label that displays the bonus score in game.
  /// </summary>
  public UILabel bonusScoreLabel;
	
  /// <summary>
  /// The label that displays the gold in game.
  /// </summary>
  public UILabel goldLabel;
	
  /// <summary>
  /// The transform to put the main player penguin's character graphics into.
  /// </summary>
  public Transform penguinContainer;
  
  /// <summary>
  /// The transform to put the support player penguin's character graphics into.
  /// </summary>
  public Transform helperContainer;
	
  /// <summary>
  /// The container that displays when new high score is achieved.
  /// </summary>
  public GameObject highScoreContainer;
	
  /// <summary>
  /// The container that displays when high score has not been achieved.
  /// </summary>
  public GameObject normalScoreContainer;

  /// <summary>
  /// The photo layout in the game over screen, where the photo frame and logo are displayed to make the screen
  /// cleaner when taking a screenshot of the game over screen.
  /// </summary>
  public GameObject photoLayout;

  /// <summary>
  /// The game objects to hide when a screenshot is being taken of the game over screen.
  /// </summary>
  public GameObject[] hideGameObjects;

  /// <summary>
  /// Indicates whether the screenshot file has been created. This is used so that the screenshot
  /// file does not keep on getting created over and over when taking a screenshot of the game over screen.
  /// </summary>
  bool screenshotFileCreated = false;

  /// <summary>
  /// The device's local path where the screenshot of the game over screen is stored.
  /// </summary>
  public string screenshotPath;
	
  public Texture2D renderedTexture;

  /// <summary>
  /// Called before the first rendered frame.
  /// </summary>
  public void Start() {
    // The same temp path as the customize screenshot, so each write replaces the other.
    screenshotPath = MainController.instance.platform.GetScreenshotPath("temp/screenshot.png");

    totalScoreLabel.text = Mathf.FloorToInt(MainGame.instance.score).ToString();
    distanceScoreLabel.text = Mathf.FloorToInt(MainGame.instance.distance).ToString() ;
    starScoreLabel.text = Mathf.FloorToInt(MainGame.instance.starScore).ToString() ;
    bonusScoreLabel.text = Mathf.FloorToInt(MainGame.instance.bonusScore).ToString() ;
    goldLabel.text = Mathf.FloorToInt(MainGame.instance.coins).ToString();
	 
    // Equal to the previous high score counts as not new.
    bool newHighScore = MainGame.instance.score > MainGame.instance.prevHighScore;
    highScoreContainer.SetActive(newHighScore);
    normalScoreContainer.SetActive(!newHighScore);
    
    ReviewAppPopup.toShow = true ;
    
    // Show the pop-up advertisement
    AlvaraHelper.U3dAdvertisementPop();
    // The delays stagger the popups after the ad: starter pack at 0.2 s, phone popup at 0.5 s.
    Invoke("DelayStartPackage", 0.2f);
    // Show the submit phone popup
    Invoke ("ShowSubmitPhonePopup", 0.5f);
		Prefs.SetValue (AlvaraConstants.FIRST_LOADING, false);
  }
  void ShowSubmitPhonePopup() {
    // Fallback values are used when the database has no matching entry.
    int distance = 2015;
    string beginDate = "2015-02-14";
    string endDate = "2015-02-26"; 
    System.DateTime submitPhoneDate = Prefs.GetDateTime (AlvaraConstants.SUBMITPHONEDATE);
    List<appScoreDescription> appScoreDescriptions = DescriptionDatabase.FindDescriptions<appScoreDescription>();
    for (int i=0; i<appScoreDescriptions.Count; i++) {
      if (appScoreDescriptions[i].packageName == AlvaraConstants.SUBMIT_PHONE_DISTENCE) {
        // If parsing fails, TryParse sets distance to 0, so any run distance qualifies.
        int.TryParse (appScoreDescriptions[i].appScoreUrl, out distance);
      }
      if (appScoreDescriptions[i].packageName == AlvaraConstants.SUBMIT_PHONE_BEGIN_DATE) {
        beginDate = appScoreDescriptions[i].appScoreUrl;
      }
      if (appScoreDescriptions[i].packageName == AlvaraConstants.SUBMIT_PHONE_END_DATE) {
        endDate = appScoreDescriptions[i].appScoreUrl;
      }
    }
    bool notSubmittedInWindow = true;
    // Both bounds are exclusive; a stored date outside the window leaves the popup allowed.
    if (submitPhoneDate > System.DateTime.Parse (beginDate) && submitPhoneDate < System.DateTime.Parse (endDate)) {
      notSubmittedInWindow = false;
    }
    // Shown only inside the window, after a long enough run, and if not already submitted within
    // it.
    if (System.DateTime.Now > System.DateTime.Parse (beginDate) && System.DateTime.Now < System.DateTime.Parse (endDate)
        && MainGame.instance.distance >= distance && notSubmittedInWindow) {
      Menus.instance.submitPhonePopup.Show ();
    }
  }
  
  void DelayStartPackage()
  {
    StarterPackPopupManager.instance.ShowStartPackPopup( StarterPackPopupPos.SPPP_GAMESETTLEMENT );
    // Cancels any further pending invokes of this method.
    CancelInvoke("DelayStartPackage");
  }

  /// <summary>
  /// Adds the main and support player penguin character graphics.
  /// </summary>
  void AddCharacters() {
    // Main player character
    AddMainCharacter(MainGame.instance.selectedPenguin.penguinDescription);
    
    // Support player character
    if (MainGame.instance.selectedSupportCharacter != null) {
      AddHelper(MainGame.instance.selectedSupportCharacter.supportCharacterDescription);
    }
  }

  /// <summary>
  /// Adds the main penguin character graphics from the specified PenguinDescription.
  /// </summary>
  void AddMainCharacter(PenguinDescription penguinDescription) {
    GameObject penguinGameObject = GameObjectUtils.InstantiateGameObject(penguinDescription.selectionPenguinName, penguinContainer);
    penguinDescription.SetupPenguinParts(penguinGameObject);
    // Sets the layer to match the container so the camera that draws the container also draws the
    // character.
    penguinGameObject.transform.SetLayerRecursively(penguinContainer.gameObject.layer);
    penguinGameObject.animation.Play("wave");
    // Waves first, then the queued run animation starts when the wave ends.
    penguinGameObject.animation.PlayQueued("SelectionPenguinRun");
  }
  
  /// <summary>
  /// Adds the support penguin character graphics from the specified SupportCharacterDescription.
  /// </summary>
  void AddHelper(SupportCharacterDescription helperDescription) {
    GameObject helperGameObject = GameObjectUtils.InstantiateGameObject(helperDescription.selectionPrefab, helperContainer);
    helperGameObject.transform.SetLayerRecursively(helperContainer.gameObject.layer);
  }

  /// <summary>
  /// Called after the GameObject containing this monobehaviour is enabled.
  /// </summary>
  void OnEnable() {
    // Removing first keeps repeated enables from stacking characters.
    RemoveCharacters();
    AddCharacters();
  }
  
  /// <summary>
  /// Called after the GameObject containing this monobehaviour is disabled.
  /// </summary>
  void OnDisable() {
	  AlvaraHelper.U3dAdvertisementPopClose();
    RemoveCharacters();
  }

  /// <summary>
  /// Removes the player penguin character graphics.
  /// </summary>
  void RemoveCharacters() {
    penguinContainer.DestroyAllChildren();
    helperContainer.DestroyAllChildren();
  }
  
  /// <summary>
  /// Creates a renderedTexture of the screen. 
  /// Look at the renderedTexture public variable to get the texture afterwards.
  /// </summary>
  public IEnumerator RenderScreenshot() {
	 // The render is cached: later calls reuse the first texture even if the screen has changed.
	 if(renderedTexture == null) {
      SetupScene();
      Camera uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
      Camera[] cameras = new Camera[2] { Camera.main, uiCamera};
      // Captures at the end of the frame so the hidden objects and photo layout are already
      // applied.
      yield return new WaitForEndOfFrame();
      renderedTexture = Capture.CaptureScreenshot(cameras);
      // Restores every object SetupScene hid, including the resource panel, whatever its state was
      // before.
      RestoreScene();
	 } else {
      yield return null;
	 }
  }
 
  /// <summary>
  /// Setups the scene to remove game objects that will cause the captured screenshot to be unsightly. 
  /// </summary>
  private void SetupScene() {
    foreach (GameObject go in this.hideGameObjects) {
      go.SetActive(false);
    }
		Menus.instance.resourcePanel.SetActive(false);
    this.photoLayout.SetActive(true);
  }

  /// <summary>
  /// Restores the scene to the settings before taking a screenshot.
  /// </summary>
  private void RestoreScene() {
    foreach (GameObject go in this.hideGameObjects) {
      go.SetActive(true);
    }
		Menus.instance.resourcePanel.SetActive(true);
    this.photoLayout.SetActive(false);
  }

  /// <summary>
  /// Captures the screen shot and writes it to the screenshotPath.
  /// </summary>
  public IEnumerator CaptureScreenShotFile() {
    // The file is written once per menu instance; later calls reuse it.
    if (!screenshotFileCreated) {
      yield return MainController.instance.StartCoroutine(this.RenderScreenshot());
      byte[] imageBytes = renderedTexture.EncodeToPNG();
      System.IO.File.WriteAllBytes(screenshotPath, imageBytes);
      screenshotFileCreated = true;
    }
  }

  /// <summary>
  /// Captures the screen shot to the device's photo album.
  /// This is called when the take screenshot button is pressed.
  /// </summary>
  public IEnumerator CaptureScreenShotToAlbum() {
    yield return MainController.instance.StartCoroutine(this.CaptureScreenShotFile());
    MainController.instance.platform.CopyImageToPhotoAlbum(screenshotPath, "Bradevio");
    // Waits a frame before the native alert.
    yield return new WaitForEndOfFrame();
    MainController.instance.platform.ShowNativeAlert(null, LocalizationUtils.Get("ScreenshotSavedToPhotoAlbum"), new string[] { LocalizationUtils.Get("OK") });
  }

  /// <summary>
  /// Releases the rendered screenshot texture when this instance is destroyed.
  /// </summary>
  private void OnDestroy() {
    if (renderedTexture != null) {
      // The texture is released explicitly because Unity does not free it with the component.
      Object.Destroy(renderedTexture);
      renderedTexture = null;
    }
  }
}
