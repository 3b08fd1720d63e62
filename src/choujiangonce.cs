/*
 * Runs a single spin of the lucky wheel, either free or for 1000 coins, and refills one free spin
 * every six hours. Update counts down from the last spin time stored in Prefs, shows the price or
 * the free count, and grants a free spin once six hours have passed. OnClick spends a free spin or
 * the coins and adds a rotation tween aimed at a drawn angle. When that tween ends, DesTween shows
 * the reward in the shared alert and removes the tween. The stored time is reset both by a free
 * spin and by the refill, so the six-hour wait restarts from either.
 */
using System;
using UnityEngine;
using Utils;

public class choujiangonce : MenuElement {
    private float angle;
    private string currentreward;
    UILabel freeCount;
    DateTime lastlucky;
    UILabel nextTime;

    private GameObject _iconClone;
    TweenRotation mNowTween;

    /// <summary>
    /// display label which indicate 
    /// whether the player can play lucky lunpan for free
    /// </summary>
    public UILabel labFree;
    TimeSpan timeLeft;


    /// <summary>
    /// Labels are found by child name, so "nextTime" must exist under the popup and "countLabel"
    /// under this object.
    /// </summary>
    void Start() {
        nextTime = Menus.instance.xingyunLunPanpopup.transform.
            FindChild("nextTime").GetComponent<UILabel>();
        freeCount = transform.FindChild("countLabel").gameObject.GetComponent<UILabel>();
        // The last refill or free-spin time is cached here and reloaded whenever Update or OnClick
        // writes it.
        lastlucky = Prefs.GetDateTime(AlvaraConstants.LastCreateLuckyTime);
        timeLeft = new TimeSpan();
    }

    void Update() {
        //倒计时
        int freeSpins = Prefs.GetInt(AlvaraConstants.FreeLuckyLunpan, 0);//免费转盘次数
        // The countdown runs only while no free spin is held. For example, a last time of 10:00
        // seen at 12:30:15 gives 3:29:45, printed without zero padding.
        if (lastlucky.AddHours(6) >= DateTime.Now && freeSpins <= 0)
        {
            timeLeft = lastlucky.AddHours(6) - DateTime.Now;
            //时 分 秒
            nextTime.text = string.Format("{0}:{1}:{2}", timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
        }
        else
        {
            nextTime.text = "00:00:00";
        }

        // With no free spin held, the label shows the 1000-coin price instead.
        if (freeSpins > 0)
        {
            labFree.text = LocalizationUtils.Get("Free");
            freeCount.text = freeSpins.ToString();
        }
        else
        {
            labFree.text = "1000";
            freeCount.text = string.Empty;
        }

        // Once six hours pass, the time is reset to now and one free spin is granted only if none
        // is held, so at most one accrues. This check runs every frame.
        if (lastlucky.AddHours(6) <= DateTime.Now)
        {
            Prefs.SetValue(AlvaraConstants.LastCreateLuckyTime, DateTime.Now);
            Debug.Log(lastlucky.ToString());
            lastlucky = Prefs.GetDateTime(AlvaraConstants.LastCreateLuckyTime);
            if (Prefs.GetInt(AlvaraConstants.FreeLuckyLunpan, 0) == 0)
            {
                Prefs.SetValue(AlvaraConstants.FreeLuckyLunpan, 1);
            }
        }
    }


    public void OnClick() {
        if (Input.touchCount > 1)
            return;
        int freeSpins = Prefs.GetInt(AlvaraConstants.FreeLuckyLunpan, 0);
        // A free spin is used before coins, and its time write also restarts the six-hour wait.
        if (freeSpins > 0)
        {
            Menus.instance.xingyunLunPanpopup.GetComponent<BoxCollider>().center = new Vector3(0f, 0f, -10f);
            freeSpins--;
            AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_LUCKY_FREE);
            Prefs.SetValue(AlvaraConstants.FreeLuckyLunpan, freeSpins);
            Prefs.SetValue(AlvaraConstants.LastCreateLuckyTime, DateTime.Now);
            lastlucky = Prefs.GetDateTime(AlvaraConstants.LastCreateLuckyTime);

            angle = AlvaraHelper.instance.Luckydraw();

            TweenRotation baseTween = Menus.instance.LunPan.GetComponent<TweenRotation>();

            TweenRotation spin = Menus.instance.LunPan.AddComponent<TweenRotation>();
            spin.from = new Vector3(0, 0, baseTween.transform.localEulerAngles.z);
            // 3600 / 5 is the integer 720, so the free spin makes two extra full turns past the
            // drawn angle over five seconds.
            spin.to = new Vector3(0, 0, angle + 3600 / 5);
            spin.duration = 5;
            spin.onFinished = OnFinished;
            // The wheel's own curve is copied so this spin eases like the base tween.
            spin.animationCurve = baseTween.animationCurve;
            spin.Play(true);
            mNowTween = spin;

            if (Menus.instance.xingyunLunPanpopup.lunpanRun != null)
                Utils.AudioUtils.PlayOneShot(Menus.instance.xingyunLunPanpopup.lunpanRun, AudioChannelType.UI_Menu);
        }
        else if (MainController.instance.localPlayer.coins >= 1000)
        {
            Menus.instance.xingyunLunPanpopup.GetComponent<BoxCollider>().center = new Vector3(0f, 0f, -10f);
            AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_LUCKY_1);
            MainController.instance.localPlayer.AddCoins(-1000);

            angle = AlvaraHelper.instance.Luckydraw();
            TweenRotation baseTween = Menus.instance.LunPan.GetComponent<TweenRotation>();

            TweenRotation spin = Menus.instance.LunPan.AddComponent<TweenRotation>();
            spin.from = new Vector3(0, 0, baseTween.transform.localEulerAngles.z);
            // 3600 / 2 is 1800, so the paid spin makes five extra full turns past the drawn angle
            // over three seconds.
            spin.to = new Vector3(0, 0, angle + 3600 / 2);
            spin.duration = 3;
            spin.onFinished = OnFinished;
            spin.animationCurve = baseTween.animationCurve;
            spin.Play(true);
            mNowTween = spin;

            if (Menus.instance.xingyunLunPanpopup.lunpanRun != null)
                Utils.AudioUtils.PlayOneShot(Menus.instance.xingyunLunPanpopup.lunpanRun, AudioChannelType.UI_Menu);
        }
        else
        {
            if (Menus.instance.notEnoughCoinsPopup != null)
            {
                Menus.instance.notEnoughCoinsPopup.menuBase.Activate();
            }
        }
    }

    public void Close() //close the  notenoughcoinspopup menu
    {
        // Close matches the ten-spin class. It is ignored while loading, goes back a menu,
        // refreshes beginPanel after the penguin selection menu and closes both not-enough popups.
        if (uiController.isLoading)
        {
            return;
        }
        if (menuBase != null && menuBase.IsActive())
        {
            menuBase.BackToPreviousMenu();

            if (menuBase == Menus.instance.penguinSelectionMenu)
            {
                MysteryBoxDescription NormalIdolbox =
                            DescriptionDatabase.FindDescription<MysteryBoxDescription>(90005);
                if (NormalIdolbox != null)
                {
                    bool isfree = NormalIdolbox.IsFree(MainController.instance.localPlayer);
                    Menus.instance.beginPanel.gameObject.SetActive(isfree);
                }
            }

            if (Menus.instance.notEnoughCoinsPopup != null)
            {
                UIController.instance.DeactivateMenu(Menus.instance.notEnoughCoinsPopup.gameObject.GetComponent<MenuBase>());
            }

            if (Menus.instance.notEnoughCashPopup != null)
            {
                UIController.instance.DeactivateMenu(Menus.instance.notEnoughCashPopup.gameObject.GetComponent<MenuBase>());
            }

        }
    }

    private void OnFinished(UITweener tween)
    {
        DesTween();
    }

    private void DesTween()
    {
        // The event is reported with the reward name even when no name is returned. In that case
        // only the icon is skipped.
        currentreward = AlvaraHelper.instance.CheckAngle(angle);
        AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_LUCKY_GIFT + currentreward);
        if (Menus.instance.alert != null)
        {
            if (currentreward != string.Empty)
            {
                SetIconLucky(currentreward);
            }


            MenuBase currentMenu = null;

            if (uiController != null)
            {
                currentMenu = uiController.GetActiveMenu();
            }

            if (menuBase != null)
            {
                Menus.instance.alert.menuBase.Activate(currentMenu);
                if (Menus.instance.alert.luckySound != null)
                    Utils.AudioUtils.PlayOneShot(Menus.instance.alert.luckySound, AudioChannelType.Music);
            }
        }

        // Restores the collider moved forward in OnClick and removes the finished spin tween that
        // OnClick added.
        Menus.instance.xingyunLunPanpopup.GetComponent<BoxCollider>().center = new Vector3(0, 0, 1);
        Destroy(mNowTween);
    }

    private void SetIconLucky(string icon)
    {
        GameObjectUtils.DestroyAllChildren(Menus.instance.alert.objContainer.transform);
        // The reward name must match a child of the wheel. Its icon is cloned at double scale and
        // offset to (50, 50).
        GameObject wheelIcon = Menus.instance.LunPan.transform.FindChild(icon).gameObject;

        GameObject clone = GameObjectUtils.InstantiateGameObject(wheelIcon, Menus.instance.alert.objContainer.transform);
        clone.transform.localPosition = new Vector3(50, 50, -3);
        clone.transform.rotation = Quaternion.identity;
        clone.transform.localScale = new Vector3(2, 2, 0);
        clone.transform.parent = Menus.instance.alert.objContainer.transform;

        foreach (Transform child in clone.transform)
        {
            child.localRotation = Quaternion.identity;
        }

        // The anchor offset is reset to zero because the ten-spin layout sets a different offset
        // on the same alert container.
        UIAnchor anchor = Menus.instance.alert.objContainer.GetComponent<UIAnchor>();
        anchor.relativeOffset.x = 0;
        anchor.relativeOffset.y = 0;
        UIGrid grid = Menus.instance.alert.objContainer.GetComponent<UIGrid>();
        grid.repositionNow = true;
    }
}
