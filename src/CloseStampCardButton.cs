/// <summary>
/// On click, asks the stamp card manager to hide the stamp card.
/// </summary>
public class CloseStampCardButton : MenuElement
{
	private void OnClick()
	{
		StampCardManager.instance.HideStampCard();
	}
}
