using UnityEngine;

/// <summary>
/// Shows a player's profile picture.
/// </summary>
public class PlayerPortrait : MonoBehaviour {
	/// <summary>
	/// Draws the picture.
	/// </summary>
	public Renderer portraitRenderer;

	/// <summary>
	/// A player without a picture shows none.
	/// </summary>
	public void SetGameUser(Social.GameUser gameUser) {
		portraitRenderer.material.mainTexture = gameUser.profileImage;
	}
}
