/*
 * Fills a photo layout with the selected penguin, playing its run animation, and with the selected
 * helper if there is one, and picks a random new-score share caption. The containers are emptied
 * on both enable and disable so models never pile up.
 */
using UnityEngine;
using System;

public class PhotoLayoutPanel : MonoBehaviour
{
    public Transform penguinContainer;
    public Transform helperContainer;
	
	public PhotoLayoutPanel() {}
	
	void OnEnable () 
	{
		EmptyContainers();
		
		AddPenguin(MainGame.instance.selectedPenguin.penguinDescription);
		if (MainGame.instance.selectedSupportCharacter != null)
		{
		    AddHelper(MainGame.instance.selectedSupportCharacter.supportCharacterDescription);
		}
	}
	
	void AddPenguin(PenguinDescription penguinDescription)
	{
	    GameObject penguin = Utils.GameObjectUtils.InstantiateGameObject(penguinDescription.selectionPenguinName, penguinContainer);
		// The penguin's parts are set up right after it is created, before its layer changes or
		// its animation plays.
		penguinDescription.SetupPenguinParts(penguin);
		
		// The model takes the container's layer so it renders with the layout.
		Utils.GameObjectUtils.SetLayerRecursively(penguin.transform, penguinContainer.gameObject.layer);
        penguin.animation.Play("SelectionPenguinRun");
        System.Random random = new System.Random();
        // The upper bound is exclusive, so the caption index runs from 1 to 4.
        int captionIndex = random.Next(1,5);
        AlvaraHelper.ShareContent = Utils.LocalizationUtils.Get("ShareToFriendsNewScore" + captionIndex.ToString());

	}
	
	void AddHelper(SupportCharacterDescription helperDescription)
	{
	    GameObject helper = Utils.GameObjectUtils.InstantiateGameObject(helperDescription.selectionPrefab, helperContainer);
		helper.transform.localScale = new Vector3(0.4f,0.6f,1.0f);
		// The helper also takes its container's layer.
		Utils.GameObjectUtils.SetLayerRecursively(helper.transform, helperContainer.gameObject.layer);
	}
	
	void OnDisable()
	{
	    EmptyContainers();
	}
	
	void EmptyContainers()
	{
		Utils.GameObjectUtils.DestroyAllChildren(penguinContainer);
		Utils.GameObjectUtils.DestroyAllChildren(helperContainer);
	}
}
