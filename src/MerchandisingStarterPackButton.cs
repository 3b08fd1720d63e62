/*
 * Controls the starter pack button. It registers itself on Menus when enabled. InvokeRefreshLabel
 * starts a countdown to the given end time, updated each second until the object is disabled.
 * OnClick chooses which popup to open from the starter pack popup's current description.
 */
using System;
using System.Collections;
using UnityEngine;

public class MerchandisingStarterPackButton : MenuElement {
	//新手礼包倒计时
    public UILabel headLabel;
	DateTime endTime;//要倒计时的时间

	public void OnEnable() {
		Menus.instance.merchandisingStarterPackButton = this;

		if(headLabel == null) {
			// Falls back to the child named HeaderLabel when no label is assigned.
			headLabel = gameObject.transform.FindChild("HeaderLabel").gameObject.GetComponent<UILabel>();
		}
	}

	public void InvokeRefreshLabel(System.DateTime time) {
		endTime = time;

		// The first update runs at once, with a delay of 0, and then every second.
		InvokeRepeating("refreshLabel",0,1);
	}

	private void refreshLabel() {
        DateTime now = System.DateTime.Now;
        TimeSpan leftTime = endTime.Subtract(now);

        //为了区分时间显示，故分开显示。采用此法
        if (leftTime.TotalSeconds > 0) {
			if(headLabel != null) {
				if(leftTime.Days > 0) {
					headLabel.text = "还剩" + leftTime.Days + "天";
				} else if (leftTime.Days == 0 && leftTime.Hours > 0){
					headLabel.text = "还剩" + leftTime.Hours +"小时";
				} else if (leftTime.Days == 0 && leftTime.Hours == 0 && leftTime.Minutes > 0){
					headLabel.text = "还剩" + leftTime.Minutes +"分";
				} else {
					headLabel.text = "还剩" + leftTime.Seconds +"秒";
				}
			}
        } else {
			if(headLabel != null) {
				headLabel.text = "已经结束！";
			}
		}
		
	}

	private void OnDisable() {
		// Stops the countdown; only another InvokeRefreshLabel call restarts it.
		CancelInvoke("refreshLabel");
	}

    public void OnClick() {
		GameEventManager.instance.NotifyPayNewPlayerPackage();//点击新手礼包添加埋点
		// Routes by the part of skuId before '|'. The helper package opens HelpSpritePopup, and the
		// listed gem and unlock packages open the game-over package popup with this description.
		// Anything else, or no description, opens the starter pack popup.
		if(Menus.instance.starterPackPopup.starterPackDescription != null) {
			if(Menus.instance.starterPackPopup.starterPackDescription.skuId.Split('|')[0] == AlvaraConstants.PAY_REBIRTH_HELPER_PACKAGE_10) {
				StartCoroutine(ShowHelper());
            }else if(Menus.instance.starterPackPopup.starterPackDescription.skuId.Split('|')[0] == AlvaraConstants.PAY_BOXFUL_DIAMOND ||
                     Menus.instance.starterPackPopup.starterPackDescription.skuId.Split('|')[0] == AlvaraConstants.PAY_LARGE_BAG_DIAMOND ||
                     Menus.instance.starterPackPopup.starterPackDescription.skuId.Split('|')[0] == AlvaraConstants.PAY_SMALL_BAG_DIAMOND ||
                     Menus.instance.starterPackPopup.starterPackDescription.skuId.Split('|')[0] == AlvaraConstants.PAY_UNLOCK_SUPER_BRADEVIO ||
                     Menus.instance.starterPackPopup.starterPackDescription.skuId.Split('|')[0] == AlvaraConstants.PAY_UNLOCK_ALL_ROLE_WITHOUT_BRADEVIO)
            {
                Menus.instance.GameOverPackagePopup.GameoverPackageButton.CoinIAPDescription = Menus.instance.starterPackPopup.starterPackDescription;
                Menus.instance.GameOverPackagePopup.menuBase.Activate();
            }else {
				Menus.instance.starterPackPopup.menuBase.Activate();
			}
        }else {
			Menus.instance.starterPackPopup.menuBase.Activate();
		}
    }
	
	private IEnumerator ShowHelper() {
		// Waits 0.1 s before opening HelpSpritePopup and sending the end-game notification.
		yield return new WaitForSeconds(0.1f);
		Menus.instance.HelpSpritePopup.Activate();
		GameEventManager.instance.NotifyPopEndGame();//表示为退出事件
	}
}
