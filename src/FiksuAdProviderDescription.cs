/// <summary>
/// Provider description whose Init calls FiksuAccess.Init, which sets Fiksu's initialized flag.
/// </summary>
public class FiksuAdProviderDescription : AdProviderDescription
{
	public override void Init()
	{
		FiksuAccess.Init();
	}
}
