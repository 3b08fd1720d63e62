using System.Collections.Generic;

/// <summary>
/// Static lookup over all support character descriptions, shared by every caller.
/// </summary>
public class SupportCharacterDatabase
{
	//
	// cached DescriptionDatabase search results
	//
	private static List<SupportCharacterDescription> _supportCharacterDescriptions;
	/// <summary>
	/// Loaded once on first access and cached for the rest of the session, in database order.
	/// </summary>
	public static List<SupportCharacterDescription> supportCharacterDescriptions
	{
		get
		{
			if (_supportCharacterDescriptions == null)
			{
				_supportCharacterDescriptions = DescriptionDatabase.FindDescriptions<SupportCharacterDescription>();
			}
			return _supportCharacterDescriptions;
		}
	}
}
