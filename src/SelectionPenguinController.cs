using UnityEngine;
using Utils;

/// <summary>
/// A penguin of the selection scene: holds the model of its penguin, dressed in the clothes the
/// player wears, and plays its animations and its sound.
/// </summary>
public class SelectionPenguinController : MonoBehaviour {
	/// <summary>
	/// Played when the penguin is selected.
	/// </summary>
	public AudioClip selectAudioClip;

	public PenguinDescription penguinDescription;

	private GameObject penguinModel;

	/// <summary>
	/// Puts the selection model of the penguin under this object, replacing the one before.
	/// </summary>
	public void SetPenguinDescription(PenguinDescription penguinDescription) {
		this.penguinDescription = penguinDescription;
		if (penguinModel != null) {
			Destroy(penguinModel);
		}
		penguinModel = GameObjectUtils.InstantiateGameObject(penguinDescription.selectionPenguinName, transform);
		RefreshPenguinParts();
	}

	/// <summary>
	/// Shows the parts of the clothes the player wears and hides the others.
	/// </summary>
	public void RefreshPenguinParts() {
		foreach (ClothingItemDescription clothingItem in ClothingItemDatabase.GetAllClothingItemsForPenguin(penguinDescription.id)) {
			SetPenguinPartsVisible(clothingItem.partNames, true);
		}
		penguinDescription.SetupPenguinParts(penguinModel);
	}

	/// <summary>
	/// Shows or hides the model's parts with these names (a clothing item tried on).
	/// </summary>
	public void SetPenguinPartsVisible(string[] partNames, bool visible) {
		foreach (string partName in partNames) {
			foreach (GameObject part in GameObjectUtils.FindChildrenWithName(penguinModel, partName)) {
				part.SetActive(visible);
			}
		}
	}

	public void PlayAnimation(string animationName) {
		penguinModel.animation.Play(animationName);
	}

	/// <summary>
	/// Plays after the animation playing now.
	/// </summary>
	public void QueueAnimation(string animationName) {
		penguinModel.animation.PlayQueued(animationName);
	}

	public void PlaySound() {
		AudioUtils.PlayOneShot(selectAudioClip, AudioChannelType.UI_Menu);
	}
}
