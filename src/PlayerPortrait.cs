using UnityEngine;

/* Shows a player's profile picture. */
public class PlayerPortrait : MonoBehaviour {
	/* Draws the picture. */
	public Renderer portraitRenderer;

	/* A player without a picture shows none. */
	public void SetGameUser(Social.GameUser gameUser) {
		portraitRenderer.material.mainTexture = gameUser.profileImage;
	}
}
