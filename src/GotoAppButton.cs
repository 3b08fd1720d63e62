using UnityEngine;

public class GotoAppButton : MenuElement 
{
    public string appAppleId;
    public string googlePackageName;
	public string amazonPackageName;
	
    private string androidPackageName;
    
    public string wp8AppId;
    void Awake()
    {
        // Determine the correct app id for android.
        androidPackageName = googlePackageName;
        
        if (Application.platform == RuntimePlatform.WP8Player)
        {
            // On each platform the button stays visible only when that platform's store id is set.
            gameObject.SetActive(!string.IsNullOrEmpty(wp8AppId));
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Hide if there's no data for this store.
            gameObject.SetActive(!string.IsNullOrEmpty(appAppleId));
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            gameObject.SetActive(!string.IsNullOrEmpty(androidPackageName));
        }
        else
        {
            // On PC, hide the button. On other platforms, the user can't do anything with it.
            gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        AppID appId = new AppID();
        appId.ids[AppStoreIDType.ITUNES_APPLE_ID] = appAppleId;
        appId.ids[AppStoreIDType.GOOGLE_PLAY] = androidPackageName;
        appId.ids[AppStoreIDType.WP8_APP_ID] = wp8AppId;
        // All ids are passed, and the platform layer picks the one for its own store.
        MainController.instance.platform.OpenAppPage(appId);
    }
}
