// Stand-in for NGUI 2.x's NGUITools (NGUI is not available here): only what src/ uses.
using UnityEngine;

public static class NGUITools
{
    static GameObject soundObject;

    // The first enabled camera that draws the given layer, or null (allCameras holds only enabled ones).
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (Camera cam in Camera.allCameras)
        {
            if ((cam.cullingMask & mask) != 0)
            {
                return cam;
            }
        }
        return null;
    }

    // Plays the clip through an AudioSource on the main camera, or on a lasting sound object
    // when there is no main camera.
    public static AudioSource PlaySound(AudioClip clip)
    {
        if (clip == null)
        {
            return null;
        }
        GameObject go;
        if (Camera.main != null)
        {
            go = Camera.main.gameObject;
        }
        else
        {
            if (soundObject == null)
            {
                soundObject = new GameObject("NGUITools Sound");
                Object.DontDestroyOnLoad(soundObject);
            }
            go = soundObject;
        }
        AudioSource source = go.GetComponent<AudioSource>();
        if (source == null)
        {
            source = go.AddComponent<AudioSource>();
        }
        source.PlayOneShot(clip);
        return source;
    }
}
