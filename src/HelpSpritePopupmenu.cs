/*
 * While enabled, pauses a live game and closes itself as soon as the local player gains a little
 * helper. On disable, it unsubscribes and starts MainGame's resume countdown.
 */
using UnityEngine;

public class HelpSpritePopupmenu : MenuElement
{
    void OnEnable()
    {
        MainController.instance.localPlayer.LittleHelperAddedEvent += OnLittleHelperAddedEvent;
        // Does not pause when there is no game or the player is already dead.
        if (MainGame.instance != null && !MainGame.instance.playerController.IsDead())
        {
            MainGame.instance.gamePaused = true;
        }
    }

    void OnDisable()
    {
        MainController.instance.localPlayer.LittleHelperAddedEvent -= OnLittleHelperAddedEvent;
        if (MainGame.instance != null)
        {
            MainGame.instance.MenusResumePausedGameCountDown();
        }
    }

    void OnLittleHelperAddedEvent(int count)
    {
        menuBase.Deactivate();
    }
}
