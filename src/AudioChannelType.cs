/// <summary>
/// The channels that sounds are played on; each channel has its own volume and mute state in
/// AudioUtils. Music has its own setting, every other channel follows the sound setting.
/// </summary>
public enum AudioChannelType
{
	Music,
	UI_Menu,
	UI_Collect,
	Character,
	Building
}
