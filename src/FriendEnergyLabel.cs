/*
 * Keeps a label showing the player's friend energy over the fixed number 6, for example "3/6". It
 * fills the label in Start and again on each FriendEnergyUpdated event, and unsubscribes in
 * OnDestroy.
 */
using UnityEngine;

public class FriendEnergyLabel : MonoBehaviour 
{
    private UILabel label;
    
    private void Start()
    {
        label = GetComponent<UILabel>();
        Refresh();
        MainController.instance.localPlayer.FriendEnergyUpdated += OnFriendEnergyUpdated;
    }

	private void OnFriendEnergyUpdated()
    {
        Refresh(); 
    }
    private void Refresh()
    {
        label.text = MainController.instance.localPlayer.friendEnergy + "/" + 6;
    }
    
    public void OnDestroy()
    {
        MainController.instance.localPlayer.FriendEnergyUpdated -= OnFriendEnergyUpdated;
    }
}
