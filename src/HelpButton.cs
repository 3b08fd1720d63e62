/*
 * Runs the in-game helper button. Start shows the player's helper count and icon and resets the
 * used count. If no helper has been spawned, a click opens the helper selection menu; once a
 * helper is chosen, the icon and the in-game helper are built. If a helper exists, a click
 * releases it and spends one from the count, or opens the purchase popup when the count is zero.
 * Every fixed step updates the icon's pulse, the button's tint and glow, and the count label.
 */
using UnityEngine;

public class HelpButton : MenuElement{
	public GameObject helpNumLabel;
	public GameObject helpSprite;
	public GameObject faguang;
	public GameObject helpIn;
	public GameObject helpOut;
	public AudioClip showSound;

	private bool bHelpAssistLive;
	private int iSpriteCount;
	private UISprite sprite;
	
	// Use this for initialization
	public void Start () {
		// The count is cached so FixedUpdate rewrites the label only when the player's count
		// changes.
		iSpriteCount = MainController.instance.localPlayer.iHelpSpriteCount;
		helpNumLabel.GetComponent<UILabel>().text = iSpriteCount.ToString();

		CreateHelpSpriteIcon ();

		// Resets the per-run count of helpers released; CallHelpSprite adds one on each release.
		MainController.instance.localPlayer.UsedHelperCount = 0;
	}

	public void OnClick()
	{
		if (MainGame.instance.supportCharacter == null) {
			Menus.instance.supportCharacterMenu.Show (null);
			// The handler is removed before it is added, so repeated clicks keep one; OnDestroy removes it.
			MainController.instance.localPlayer.SelectedSupportCharacterUpdated-=SelectedSprite;
			MainController.instance.localPlayer.SelectedSupportCharacterUpdated+=SelectedSprite;
		} else {
			// A helper that is already active is not released again. A count of zero opens the
			// purchase popup, and a negative count does nothing.
			if(MainController.instance.localPlayer.iHelpSpriteCount > 0){
				if(!MainGame.instance.supportCharacter.activeInHierarchy){
					shootingstarAnimControll shootingstarAnim=MainGame.instance.supportCharacter_shoot.GetComponent<shootingstarAnimControll>();
					// Clears animState on the animation child built in CreateHelpSprite before the
					// helper is activated.
					shootingstarAnim.animState=false;
					CallHelpSprite();
					Utils.AudioUtils.PlayOneShot(showSound, AudioChannelType.UI_Menu);
				}
			}else if(MainController.instance.localPlayer.iHelpSpriteCount == 0){
				BuyHelpSprite();
			}
		}
	}

	void FixedUpdate()
	{
		// The icon pulses, with TweenScale enabled, only while the player has no helpers left.
		if(MainController.instance.localPlayer.iHelpSpriteCount == 0)
		{
			helpSprite.GetComponent<TweenScale>().enabled = true;
		}
		else if (MainController.instance.localPlayer.iHelpSpriteCount > 0)
		{
			helpSprite.GetComponent<TweenScale>().enabled = false;
		}

		//弹出帮手后shotButton颜色变暗
		if (MainGame.instance.supportCharacter != null) {
			// Only an existing but inactive helper, which a click can release, gets full white and
			// the glow. An active helper, with either count, or no helper at all dims the widgets
			// to (64,64,64) and hides the glow.
			if (!MainGame.instance.supportCharacter.activeInHierarchy) {
				SetWidgetColor (new Color32 (255, 255, 255, 255)); 
				faguang.SetActive (true);
			} else if (MainGame.instance.supportCharacter.activeInHierarchy) {
				if (MainController.instance.localPlayer.iHelpSpriteCount == 0) {
					SetWidgetColor (new Color32 (64, 64, 64, 255));
					faguang.SetActive (false);
				} else {
					SetWidgetColor (new Color32 (64, 64, 64, 255));
					faguang.SetActive (false);
				}
			}
		} else {
			SetWidgetColor (new Color32 (64, 64, 64, 255));
			faguang.SetActive (false);
		}

		/*
		 * 怪物数量改变后显示怪物数量文本
		 */
		if(iSpriteCount != MainController.instance.localPlayer.iHelpSpriteCount)
		{
			iSpriteCount = MainController.instance.localPlayer.iHelpSpriteCount;
			helpNumLabel.GetComponent<UILabel>().text = iSpriteCount.ToString();
		}
	}

	/*
	 * 购买帮手方法
	 */
	void BuyHelpSprite()
	{
		Menus.instance.HelpSpritePopup.Activate ();
	}

	/*
	 * 释放帮手方法
	 */
	void CallHelpSprite()
	{
		// Activation, the count decrement and the use count change together; FixedUpdate then
		// shows the new count.
		MainGame.instance.supportCharacter.SetActive(true);
		MainController.instance.localPlayer.iHelpSpriteCount--;
		MainController.instance.localPlayer.UsedHelperCount++;
		
		if (Menus.instance.HelpOut.activeSelf)
			Menus.instance.HelpOut.SetActive(false);
		Menus.instance.HelpIn.SetActive (true);
	}

	public void OnDestroy()
	{
		if (MainController.instance != null) {
			// Removes the handler that OnClick adds; skipped when MainController.instance is null.
			MainController.instance.localPlayer.SelectedSupportCharacterUpdated-=SelectedSprite;
		}
	}

	private void SelectedSprite()
	{
		if (MainGame.instance != null) {
				// The icon is updated first, then a helper is created only if MainGame has none
				// yet.
				CreateHelpSpriteIcon ();
				CreateHelpSprite ();
		}
	}

	private void CreateHelpSpriteIcon()
	{
		string spriteName=string.Empty;
		SupportCharacterDescription selectedDescription = MainController.instance.localPlayer.selectedSupportCharacter;
		// With no selection the generic helpers_icon is used; a prefab path not listed below
		// leaves the sprite name empty.
		if (selectedDescription == null) {
			spriteName="helpers_icon";
		} else {
			// Maps each portrait prefab path to its atlas sprite name; the wand maps to
			// helper_magicwand, not a name built from its path.
			if(selectedDescription.iconPrefab == "Icon/HelperPortraitBalloon"){
				spriteName = "helper_balloon";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitBlackbat"){
				spriteName = "helper_blackbat";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitButterfly"){
				spriteName = "helper_butterfly";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitClock"){
				spriteName = "helper_clock";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitCrystalball"){
				spriteName = "helper_crystalball";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitGlider"){
				spriteName = "helper_glider";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitHarry"){
				spriteName = "helper_harry";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitMagicbook"){
				spriteName = "helper_magicbook";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitNyao"){
				spriteName = "helper_nyao";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitPaperplane"){
				spriteName = "helper_paperplane";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitPipi"){
				spriteName = "helper_pipi";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitPlane"){
				spriteName = "helper_plane";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitPopo"){
				spriteName = "helper_popo";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitRedbat"){
				spriteName = "helper_redbat";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitRobot"){
				spriteName = "helper_robot";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitShootingstar"){
				spriteName = "helper_shootingstar";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitSpellbook"){
				spriteName = "helper_spellbook";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitSun"){
				spriteName = "helper_sun";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitUfo"){
				spriteName = "helper_ufo";
			}else if(selectedDescription.iconPrefab == "Icon/HelperPortraitWand"){
				spriteName = "helper_magicwand";
			}


		}
		if (helpSprite != null) {
			helpSprite.GetComponent<UISprite>().spriteName = spriteName;
			float iWidth = helpSprite.GetComponent<UISprite>().GetAtlasSprite().outer.width;
			float iHeight = helpSprite.GetComponent<UISprite>().GetAtlasSprite().outer.height;
			// MakePixelPerfect sets the sprite's native scale, which is then shrunk to 80%.
			helpSprite.GetComponent<UISprite>().MakePixelPerfect();
			helpSprite.transform.localScale = new Vector3(helpSprite.transform.localScale.x * 0.8f ,helpSprite.transform.localScale.y * 0.8f,helpSprite.transform.localScale.z);
			// The pulse runs from 80% to 90% of the shrunk scale; e.g. a pixel-perfect x scale of
			// 100 becomes 80, and the tween runs from 64 to 72.
			helpSprite.GetComponent<TweenScale>().from.x = helpSprite.transform.localScale.x*0.8f;
			helpSprite.GetComponent<TweenScale>().from.y = helpSprite.transform.localScale.y*0.8f;
			helpSprite.GetComponent<TweenScale>().to.x = helpSprite.transform.localScale.x*0.9f;
			helpSprite.GetComponent<TweenScale>().to.y = helpSprite.transform.localScale.y*0.9f;
				
		}
	}

	private void CreateHelpSprite()
	{
		// A helper is only built when none exists, so a later selection keeps the helper already
		// spawned.
		if (MainGame.instance.supportCharacter == null)
		{
			// If FindItem returns something other than a SupportCharacter, the as cast gives null.
			MainGame.instance.selectedSupportCharacter = MainController.instance.localPlayer.FindItem(MainController.instance.localPlayer.selectedSupportCharacter) as SupportCharacter;
			MainGame.instance.supportCharacter =
				Utils.GameObjectUtils.InstantiateGameObject (
					MainController.instance.localPlayer.selectedSupportCharacter.ingamePrefab,
					MainGame.instance.gameObject.transform);
			// As in MainGame.Start, the model goes under a child with the Animator and the animation controller.
			GameObject animChild = new GameObject();
			animChild.transform.parent = MainGame.instance.supportCharacter.transform;
			// animChild was appended as the last child, so index 0 is still the prefab's original
			// first child; the prefab needs at least one.
			MainGame.instance.supportCharacter.transform.GetChild(0).parent = animChild.transform;
			animChild.AddComponent<Animator>().runtimeAnimatorController = MainGame.instance.anmc;
			animChild.AddComponent<shootingstarAnimControll>().cachedAnimation = animChild.GetComponent<Animator>();
			// OnClick reads the shootingstarAnimControll from this child.
			MainGame.instance.supportCharacter_shoot = animChild;
			SupportCharacterController supportCharacterController = MainGame.instance.supportCharacter.GetComponent<SupportCharacterController> ();
			// The helper follows the player controller, and the blob shadow tracks the helper's
			// transform.
			supportCharacterController.followingTarget = MainGame.instance.playerController;
			MainGame.instance.supportCharacterBlobShadow.gameObject.SetActive (true);
			MainGame.instance.supportCharacterBlobShadow.targetTransform = supportCharacterController.cachedTransform;
		}
	}
	/// <summary>
	/// 动态调节礼物Widget的颜色
	/// </summary>
	void SetWidgetColor(Color color)
	{
		// Passing true includes inactive widgets, so hidden ones are tinted too and match when
		// shown.
		foreach (var widget in GetComponentsInChildren<UIWidget>(true)) {
			//如果道具不可用则不能修改字体颜色否则ColorIcon函数会无法使用
			if(widget is UILabel){
				//不能改变颜色
			}
			else{
				widget.color = color;
			}
		}
	}
}
