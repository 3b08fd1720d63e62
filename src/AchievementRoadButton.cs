/*
 * One milestone on the achievement road: a distance threshold with coin and cash rewards.
 * RefreshUI sets its label, stage sprite, gift icon, particle and player head from two inputs: a
 * saved completion flag and the shared total distance in MainController. A click once the total
 * reaches the threshold claims the milestone. It saves the flag, grants fixed rewards for a big
 * milestone or a random gift for a small one, and shows the result in the purchase-finished menu.
 */
using UnityEngine;
using System;

public class AchievementRoadButton : MonoBehaviour
{
    public float distance;

    public int coin;

    public int cash;

    private float currentDistance;

    /// <summary>
    /// Reads the shared total on every access. AchievementRoad recomputes that total before it
    /// creates and refreshes the buttons.
    /// </summary>
    public float CurrentDistance
    {
        get
        {
            return MainController.instance.currentDistance;
        }
    }

    public bool big;

    public bool ShowHead;

    public GameObject mPartice;

    public UILabel labTitle;

    public UISlicedSprite SpriteStage;

    public UISlicedSprite SpriteGift;

    public UISlicedSprite SpriteHead;

    void OnEnable()
    {
    }
    public void RefreshUI()
    {

        // From 100000 up, the label shows whole ten-thousands with the achieve_wm suffix, so
        // 250000 shows 25. Below that, the raw distance is shown with achieve_m.
        if (distance >= 100000)
        {
            labTitle.text = (((int)distance / 10000).ToString() + Utils.LocalizationUtils.Get("achieve_wm"));
        }
        else
        {
            labTitle.text = (distance.ToString() + Utils.LocalizationUtils.Get("achieve_m"));
        }
        if (big)
        {
            SpriteGift.gameObject.SetActive(true);
        }
        else
        {
            SpriteGift.gameObject.SetActive(false);
            
        }
         // Starts from the unclaimed sprite. A saved flag, keyed by the constant plus the
         // distance, turns the sprite gold and hides the gift.
         SpriteStage.spriteName = "achieve_snow_big";
        
        if (Prefs.GetBool(AlvaraConstants.DONE_DISTANCE + distance, false))
        {
            SpriteStage.spriteName = "achieve_gold_big";
            SpriteGift.gameObject.SetActive(false);
        }

        if (mPartice != null)
        {
            // The particle marks a milestone that has been reached but not yet claimed.
            if (CurrentDistance >= distance && !Prefs.GetBool(AlvaraConstants.DONE_DISTANCE + distance, false))
            {
                mPartice.SetActive(true);
            }
            else
            {
                mPartice.SetActive(false);
            }
        }
        if (ShowHead)
        {
            SpriteHead.gameObject.SetActive(true);
            if (big)
            {
                // An unclaimed big milestone animates the head. A claimed one stops the tween and
                // pins the head 50 units up.
                if (!Prefs.GetBool(AlvaraConstants.DONE_DISTANCE + distance, false))
                {
                    SpriteHead.GetComponent<TweenPosition>().enabled = true;
                }
                else
                {
                    SpriteHead.GetComponent<TweenPosition>().enabled = false;
                    SpriteHead.gameObject.transform.localPosition = new Vector3(0, 50, 0);
                }
            }
        }
        else
        {
            SpriteHead.gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        if (Input.touchCount > 1)
        {
            return;
        }
        // Claimed milestones ignore clicks, so a saved flag stops any second claim of the same
        // distance.
        if (!Prefs.GetBool(AlvaraConstants.DONE_DISTANCE + distance, false))
        {
            if (CurrentDistance >= distance)
            {
                SpriteStage.spriteName =  "achieve_gold_big";
                SpriteGift.gameObject.SetActive(false);
                // The flag is saved under the same key RefreshUI reads, before the rewards are
                // granted.
                Prefs.SetValue(AlvaraConstants.DONE_DISTANCE + distance, true);
                string msg = string.Empty;
                if (big)
                {
                    AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_ACHIEVEMENT_BIG_BUTTON + distance);
                    MainController.instance.localPlayer.AddCash(cash);
                    MainController.instance.localPlayer.AddCoins(coin);
                    // For example, cash 20 and coin 1000 give "20" plus the Diamond text, followed
                    // by "1000" plus the Gold text.
                    msg = cash + Utils.LocalizationUtils.Get("Diamond") + coin + Utils.LocalizationUtils.Get("Gold");
                }
                else
                {
                    AlvaraHelper.U3dEventStatistics(AlvaraConstants.EVENT_ACHIEVEMENT_SMALL_BUTTON + distance);
                    msg = RandomGift(msg);
                }
                Menus.instance.purchaseFinishedMenu.Show(msg);
            }
            // Runs for any unclaimed milestone, whether it was reached or not.
            RefreshUI();
        }

        Debug.Log("=======" + CurrentDistance + "==" + distance);
    }

    /// <summary>
    /// Grants one random small reward and returns its message; the passed-in text is replaced.
    /// </summary>
    private string RandomGift(string msg)
    {
        // The int overload excludes the upper bound, so roll is 1 to 99.
        int roll = UnityEngine.Random.Range(1, 100);


        // The 1 to 99 roll falls into these bands: 1–10 gives 10 cash, 11–30 gives 500 coins,
        // 31–50 gives item 60011, 51–70 gives item 60006, 71–80 gives one helper, and 81–99 gives
        // item 60005. For example, a roll of 42 grants item 60011.
        if (roll <= 10)
        {
            MainController.instance.localPlayer.AddCash(10);
            msg = 10 + Utils.LocalizationUtils.Get("Diamond");
        }
        else if (10 < roll && roll <= 30)
        {
            MainController.instance.localPlayer.AddCoins(500);
            msg = 500 + Utils.LocalizationUtils.Get("Gold");
        }
        else if (30 < roll && roll <= 50)
        {
            AlvaraHelper.instance.AddItem(60011, 1);
            msg = Utils.LocalizationUtils.Get("Rocket") + "*1";
        }
        else if (50 < roll && roll <= 70)
        {
            AlvaraHelper.instance.AddItem(60006, 1);
            msg = Utils.LocalizationUtils.Get("PowerupExtraLifeName") + "*1";
        }
        else if (70 < roll && roll <= 80)
        {
            MainController.instance.localPlayer.AddHelpSpriteCount(1);
            msg = Utils.LocalizationUtils.Get("achieve_helper") + "*1";
        }
        else if (80 < roll && roll <= 100)
        {
            AlvaraHelper.instance.AddItem(60005, 1);
            msg = Utils.LocalizationUtils.Get("AchievementName55") + "*1";
        }
        
        return msg;
    }
}
