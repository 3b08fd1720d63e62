/// <summary>
/// Popup that stores which resource is missing and activates its menu with the given previous menu.
/// </summary>
public class NotEnoughResourcePopup : MenuElement
{
	public ResourceType resourceType;

	public void Show(ResourceType resourceType, MenuBase prevMenu)
    {
        this.resourceType = resourceType;
        menuBase.Activate(prevMenu, false, false);
    }
}
