/*
 * Configures the purchase button of the game-over package popup for the product held in
 * CoinIAPDescription. Each enable resets the double badge and the unlock label and picks sprites
 * by SKU. It then binds the product through SetIAP and places this button and the exit button at a
 * height that depends on the SKU. CoinIAPDescription must be assigned before the object is
 * enabled, because OnEnable reads its SKU straight away.
 */
using UnityEngine;
using Utils;

public class GameOverPackageButton : IAPShopEntry {
	public UISlicedSprite packageSprite;
	public UISlicedSprite packageRoseSprite;
	public GameObject exitButton;
	public UILabel labcontent;
	public UILabel labSuperBradevio;
	public GameObject DoubleSprite;
	private IAPStarterPackDescription iapStartPackDescription;
	private CashPackDescription cashPackDescription;
	private IAPDescription coinIAPDescription;
	public IAPDescription CoinIAPDescription {
		get {
			return coinIAPDescription;
		}
		set {
			coinIAPDescription = value;
		}
	}
	private void setButtonPosition(){
		// The three diamond SKUs sit at y -130 with the confirm text; every other SKU sits at y
		// -233 with the unlock text.
		if (coinIAPDescription.skuId == AlvaraConstants.PAY_BOXFUL_DIAMOND || coinIAPDescription.skuId == AlvaraConstants.PAY_LARGE_BAG_DIAMOND || coinIAPDescription.skuId == AlvaraConstants.PAY_SMALL_BAG_DIAMOND) {
			transform.localPosition = new Vector3 (transform.localPosition.x, -130f, transform.localPosition.z);
			exitButton.transform.localPosition = new Vector3 (exitButton.transform.localPosition.x, -130f, exitButton.transform.localPosition.z);
			labcontent.text = LocalizationUtils.Get ("buy sure");
		} else {
			transform.localPosition = new Vector3 (transform.localPosition.x, -233f, transform.localPosition.z);
			exitButton.transform.localPosition = new Vector3 (exitButton.transform.localPosition.x, -233f, exitButton.transform.localPosition.z);
			labcontent.text =LocalizationUtils.Get("UNLOCK");
		}
	}
	private void OnClick(){
		base.OnClick();
	}
	private void OnEnable() {
		DoubleSprite.SetActive (false);
		labSuperBradevio.gameObject.SetActive (false);
		if (coinIAPDescription.skuId ==AlvaraConstants.PAY_BOXFUL_DIAMOND) {
			packageSprite.gameObject.SetActive(true);
			packageRoseSprite.gameObject.SetActive(false);
		// Owning item 70013 switches the diamond box to a different sprite and allows the double
		// badge.
		if(MainController.instance.localPlayer.OwnsItem (70013, 1)){
				packageSprite.spriteName ="package_gameover";
				IAPDescription doubledIAPDescription=IAPManager.instance.FindIapDescription(coinIAPDescription.id + "2");
				// The badge shows only when a description exists with the same id plus "2" and the
				// preference keyed by SKU plus "2" is not set. For example, id "box" needs a
				// description "box2".
				if(doubledIAPDescription!=null && !Prefs.GetBool (coinIAPDescription.skuId + "2", false)){
					DoubleSprite.SetActive (true);
				}
		}else{
				packageSprite.spriteName ="package_combine_20";
		}
		}
		if (coinIAPDescription.skuId ==AlvaraConstants.PAY_LARGE_BAG_DIAMOND) {
			packageSprite.gameObject.SetActive(true);
			packageRoseSprite.gameObject.SetActive(false);
			SupportCharacter supportCharacter = MainController.instance.localPlayer.FindItem (180003) as SupportCharacter;
			// A missing or not fully levelled support character 180003 keeps the combined sprite
			// and shows no badge.
			if(supportCharacter!=null && supportCharacter.isMaxLevel){
			packageSprite.spriteName="package_10";
				IAPDescription doubledIAPDescription=IAPManager.instance.FindIapDescription(coinIAPDescription.id + "2");
				if(doubledIAPDescription!=null && !Prefs.GetBool (coinIAPDescription.skuId + "2", false)){
					DoubleSprite.SetActive (true);
				}
		}else{
			packageSprite.spriteName="package_combine_10";
		}
		}
		if (coinIAPDescription.skuId == AlvaraConstants.PAY_SMALL_BAG_DIAMOND) {
			packageSprite.gameObject.SetActive(true);
			packageRoseSprite.gameObject.SetActive(false);
			packageSprite.spriteName = "package_combine_6";
		} else if (coinIAPDescription.skuId == AlvaraConstants.PAY_UNLOCK_ALL_ROLE_WITHOUT_BRADEVIO) {
			packageSprite.gameObject.SetActive(false);
			packageRoseSprite.gameObject.SetActive(true);
			packageRoseSprite.spriteName = "package_all_roles";
			labSuperBradevio.gameObject.SetActive(true);
			labSuperBradevio.text = LocalizationUtils.Get("all rolse unlock");
		}
		else if (coinIAPDescription.skuId == AlvaraConstants.PAY_UNLOCK_SUPER_BRADEVIO) {
			packageSprite.gameObject.SetActive(false);
			packageRoseSprite.gameObject.SetActive(true);
			packageRoseSprite.spriteName = "package_super_bradevio";
			labSuperBradevio.gameObject.SetActive(true);
			labSuperBradevio.text = LocalizationUtils.Get("super bradevio unlock");
		}
		// SetIAP runs after the sprites are chosen and fills the shared price, icon and
		// description UI.
		SetIAP (coinIAPDescription);
		setButtonPosition ();
	}


}
