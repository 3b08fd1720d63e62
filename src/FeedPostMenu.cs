/*
 * Popup announcing an unlock, either of a penguin or of a purchased role. Each Show overload
 * stores its description and clears the other one. It then replaces the icon under iconObject and
 * sets the title before activating the menu. The penguin overload also makes the penguin selection
 * menu select that penguin. TryPostFeed reports a share event and closes the popup.
 */
using UnityEngine;

public class FeedPostMenu : MenuElement
{
    public UISprite characterIconSprite;
    public UILabel titleLabel;
    public GameObject iconObject;

    private PenguinDescription penguinDescription;
    private IAPRoleUnlockDescription iapRoleUnlockDescription;

    public PenguinDescription PenguinDescription
    {
    	get
    	{
    		return penguinDescription;
    	}
    	set
    	{
    		penguinDescription = value;
    	}
    }
    
    public IAPRoleUnlockDescription IapRoleUnlockDescription
    {
    	get
    	{
    		return iapRoleUnlockDescription;
    	}
    	set
    	{
			iapRoleUnlockDescription = value;
    	}
    }

    public void Show(PenguinDescription penguinDescription)
    {
        this.penguinDescription = penguinDescription;
        // At most one of the two descriptions is set after a Show.
        iapRoleUnlockDescription = null;
        Menus.instance.penguinSelectionMenu.MustSelectedPenguinDescription(penguinDescription);

        if ( iconObject != null )
        {
            // The old icon is destroyed first so that only the new one remains.
            Utils.GameObjectUtils.DestroyAllChildren(iconObject.transform);
            GameObject iconInstance = Utils.GameObjectUtils.InstantiateGameObject(penguinDescription.iconPrefab, iconObject.transform);
            if ( iconInstance != null )
            {
                // Moves the icon and all of its children onto the layer returned by GetUILayer.
                Utils.GameObjectUtils.SetLayerRecursively(iconInstance, MainController.instance.GetUILayer());
            }
        }
        
		string penguinName = Utils.LocalizationUtils.Get(penguinDescription.name);
		// The "name" replacement must be set before the title text is fetched.
		Utils.LocalizationUtils.SetTempReplacementText("name",penguinName);
        titleLabel.text = Utils.LocalizationUtils.Get("NameUnlocked");
        
        menuBase.Activate();
    }

    public void Show(IAPRoleUnlockDescription unlockDescription)
    {
    	iapRoleUnlockDescription = unlockDescription;
		penguinDescription = null;
		if ( iconObject != null )
        {
            Utils.GameObjectUtils.DestroyAllChildren(iconObject.transform);
            GameObject iconInstance = Utils.GameObjectUtils.InstantiateGameObject(unlockDescription.unlockIcon, iconObject.transform);
            if ( iconInstance != null )
            {
                Utils.GameObjectUtils.SetLayerRecursively(iconInstance, MainController.instance.GetUILayer());
            }
        }
		titleLabel.text = Utils.LocalizationUtils.Get(unlockDescription.fullUnlockTip);
		
		menuBase.Activate();
	}

    public void TryPostFeed()
    {
        // Reports the share with the fixed label "Character Unlock", then closes the popup.
        GameEventManager.instance.NotifyFacebookShare("Character Unlock");
        menuBase.Deactivate();
    }
}
