/*
 * Gates the app review popup on a static one-shot flag, a stored review preference and player
 * level; enabling the popup clears the flag.
 */
using UnityEngine;

public class ReviewAppPopup : MenuElement
{
    public static bool toShow = false;

    public bool ShouldShow()
    {
        // All three conditions must hold, e.g. a level 1 player never sees it even when flagged.
        return (toShow && !Prefs.GetBool("AppReviewed") && MainController.instance.localPlayer.level.level >= 2);
    }

    private void OnEnable()
    {
        toShow = false;
    }
}
