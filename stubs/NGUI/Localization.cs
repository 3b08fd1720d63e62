// Stand-in for NGUI 2.x's Localization singleton (NGUI is not available here): only what src/ uses.
// Its table is empty (the game localizes through its own LocalizationUtils), so Get returns the key.
using UnityEngine;

public class Localization : MonoBehaviour
{
    static Localization mInstance;

    // The one in the scene, or a lasting one made on first use.
    public static Localization instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("Localization");
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<Localization>();
            }
            return mInstance;
        }
    }

    void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    public string Get(string key)
    {
        return key;
    }
}
