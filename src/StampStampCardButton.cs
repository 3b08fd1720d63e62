/// <summary>
/// On click, claims and stamps today's square through the stamp card manager.
/// </summary>
public class StampStampCardButton : MenuElement
{
	private void OnClick()
	{
		StampCardManager.instance.StampCard();
	}
}
