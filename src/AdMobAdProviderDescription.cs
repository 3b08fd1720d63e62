/// <summary>
/// Provider description for AdMob whose Init override has an empty body.
/// </summary>
public class AdMobAdProviderDescription : AdProviderDescription
{
	public override void Init()
	{
	}
}
