/// <summary>
/// Where the starter pack popup was opened from: SPPP_START by default, SPPP_STARTGAME on the
/// penguin selection menu, SPPP_GAMESETTLEMENT on the game over menu.
/// </summary>
public enum StarterPackPopupPos
{
	SPPP_START,
	SPPP_STARTGAME,
	SPPP_GAMESETTLEMENT
}
