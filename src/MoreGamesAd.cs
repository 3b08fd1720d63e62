/// <summary>
/// Base for a provider's "more games" ad.
/// </summary>
public abstract class MoreGamesAd
{
	public abstract void Show();

	public abstract bool IsAvailable();
}
