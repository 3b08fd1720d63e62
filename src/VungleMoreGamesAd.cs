/// <summary>
/// More-games ad that plays a non-incentivised Vungle ad and is available whenever Vungle reports a
/// video.
/// </summary>
public class VungleMoreGamesAd : MoreGamesAd
{
	public override void Show()
	{
		VungleAccess.PlayAd();
	}

	public override bool IsAvailable()
	{
		return VungleAccess.IsVideoAvailable();
	}
}
