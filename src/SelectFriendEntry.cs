/*
 * A selectable friend row: Init shows the user's portrait and name and keeps the user, OnActivate
 * stores the selection state, and the sending panel reads isSelected and GetGameUserId.
 */
using Social;
using UnityEngine;

public class SelectFriendEntry : MonoBehaviour
{
    public PlayerPortrait portrait;
    public UILabel nameLabel;

    private GameUser gameUser;

    public bool isSelected { get; private set; }
	
	public SelectFriendEntry() {}
		
    public void Init(GameUser gameUser)
    {
        this.gameUser = gameUser;
        portrait.SetGameUser(gameUser);
        nameLabel.text = gameUser.name;
    }

    private void OnActivate(bool isSelected)
    {
        this.isSelected = isSelected;
    }

    public string GetGameUserId()
    {
        // Init must have run first, or gameUser is null.
        return gameUser.uid;
    }
}
