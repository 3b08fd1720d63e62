/*
 * Unity component whose app-pause callback takes no action.
 */
using UnityEngine;

public class VungleAndroidOnPauseManager : MonoBehaviour {

    /// <summary>
    /// Unity passes true when pausing, false when resuming.
    /// </summary>
    void OnApplicationPause(bool pause)
	{
	}
}
