/*
 * Runs a ten-spin draw on the lucky wheel popup for 9000 coins and shows all ten results in the
 * shared alert popup. OnClick charges the coins, draws ten angles and adds a temporary rotation
 * tween to the wheel. When the tween finishes, DesTween maps the angles to reward names, clones
 * the matching wheel icons into the alert, starts the wheel's idle loop and removes the tween. The
 * popup's collider is moved forward for the spin and put back in DesTween.
 */
using UnityEngine;
using Utils;
using System.Collections.Generic;

public class choujiangTenTimes : MenuElement {
    List<float> angles;
    private string[] rewards;
    private TweenRotation baseTween;
    UILabel freeCount;
    private TweenRotation mNowTween;

    /// <summary>
    /// The wheel's own TweenRotation is kept so a spin can start from the wheel's current angle.
    /// </summary>
    void Start() {
        angles = new List<float>();
        baseTween = Menus.instance.LunPan.GetComponent<TweenRotation>();
    }

    /// <summary>
    /// 十连抽
    /// </summary>
    public void OnClick() {
        // Multi-touch taps are ignored.
        if (Input.touchCount > 1)
            return;
        if (MainController.instance.localPlayer.coins >= 9000)
        {
            Menus.instance.xingyunLunPanpopup.GetComponent<BoxCollider>().center = new Vector3(0f, 0f, -10f);
            AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_LUCKY_9);
            angles.Clear();
            MainController.instance.localPlayer.AddCoins(-9000);
            // The ten drawn angles only pick rewards. The tween below ends at 3600 degrees, ten
            // full turns, whatever was drawn.
            for (int i = 0; i < 10; i++)
            {
                angles.Add(AlvaraHelper.instance.Luckydraw());
            }

            // A new tween component is added per spin and destroyed in DesTween, so they do not
            // pile up on the wheel.
            TweenRotation spin = Menus.instance.LunPan.AddComponent<TweenRotation>();
            spin.from = new Vector3(0, 0, baseTween.transform.localEulerAngles.z);
            spin.to = new Vector3(0, 0, 360 * 10);
            spin.duration = 4;
            spin.onFinished = OnFinished;
            spin.Play(true);
            mNowTween = spin;
            if (Menus.instance.xingyunLunPanpopup.superlunpanSound != null)
                Utils.AudioUtils.PlayOneShot(Menus.instance.xingyunLunPanpopup.superlunpanSound, AudioChannelType.Building);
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
        // Closing is ignored while the UI is loading.
        if (uiController.isLoading)
        {
            return;
        }
        if (menuBase != null && menuBase.IsActive())
        {
            menuBase.BackToPreviousMenu();

            // After going back from the penguin selection menu, beginPanel is shown only when
            // mystery box 90005 is free for the player.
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

            // Both not-enough popups are closed too, so neither stays open after this menu closes.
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
        // CheckAngle turns the ten angles into reward names. Each name must match a child of the
        // wheel, since SetIconLucky looks icons up by it.
        rewards = AlvaraHelper.instance.CheckAngle(angles);

        if (Menus.instance.alert != null)
        {
            if (rewards.Length > 0)
            {
                SetIconLucky(rewards);
            }

            MenuBase currentMenu = null;

            if (uiController != null)
            {
                currentMenu = uiController.GetActiveMenu();
            }

            if (menuBase != null)
            {
                Menus.instance.alert.menuBase.Activate(currentMenu);

                // Each "choujiang" result calls submitPhonePopup_yli.Show once, so two such
                // results call it twice.
                for (int i = 0; i < rewards.Length; i++)
                {
                    if (rewards[i] == "choujiang")
                    {
                        Menus.instance.submitPhonePopup_yli.Show();

                    }
                }

                // The idle loop tween is created once, stored on the popup and reused by later
                // spins. It makes one full turn every 0.3 seconds, repeating.
                if (Menus.instance.xingyunLunPanpopup.loopRotation == null)
                {
                    TweenRotation loop = Menus.instance.LunPan.AddComponent<TweenRotation>();
                    loop.from = new Vector3(0, 0, 0);
                    loop.to = new Vector3(0, 0, 360);
                    loop.duration = 0.3f;
                    loop.style = UITweener.Style.Loop;
                    Menus.instance.xingyunLunPanpopup.loopRotation = loop;
                }
                Menus.instance.xingyunLunPanpopup.loopRotation.Play(true);

                if (Menus.instance.alert.luckySound2 != null)
                    Utils.AudioUtils.PlayOneShot(Menus.instance.alert.luckySound2, AudioChannelType.Music);
            }
        }

        // Restores the collider moved forward in OnClick, then removes this spin's tween.
        Menus.instance.xingyunLunPanpopup.GetComponent<BoxCollider>().center = new Vector3(0, 0, 1);
        Destroy(mNowTween);
    }

    private void SetIconLucky(string[] icons)
    {
        // Old icons are cleared first so the alert shows only this draw's results. Each reward is
        // also reported to the event statistics.
        GameObjectUtils.DestroyAllChildren(Menus.instance.alert.objContainer.transform);
        for (int i = 0; i < icons.Length; i++)
        {
            AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_LUCKY_GIFT + icons[i]);
            GameObject icon = Menus.instance.LunPan.transform.FindChild(icons[i]).gameObject;

            GameObject clone = GameObjectUtils.InstantiateGameObject(icon, Menus.instance.alert.objContainer.transform);
            clone.transform.localPosition = new Vector3(0, 0, -3);
            clone.transform.rotation = Quaternion.identity;
            clone.transform.localScale = new Vector3(1, 1, 0);
            clone.transform.parent = Menus.instance.alert.objContainer.transform;

            foreach (Transform child in clone.transform)
            {
                child.localPosition = new Vector3(0, 0, 0);
                child.localRotation = Quaternion.identity;
            }
        }

        UIAnchor anchor = Menus.instance.alert.objContainer.GetComponent<UIAnchor>();
        anchor.relativeOffset.x = -0.3f;
        anchor.relativeOffset.y = 0.4f;

        // The grid repositions the clones on its next update, and the anchor offset above places
        // the group for the ten-icon layout.
        UIGrid grid = Menus.instance.alert.objContainer.GetComponent<UIGrid>();
        grid.repositionNow = true;
    }
}
