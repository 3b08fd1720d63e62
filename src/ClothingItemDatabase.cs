/*
 * Answers lookups over all clothing item descriptions, which are fetched once from
 * DescriptionDatabase and kept in a static list on first access. The finders scan that list by
 * penguin id, and one of them also skips items the local player already uses. EnsureDefaultItems
 * gives a player each default clothing item they do not own and marks it as used.
 */
using System.Collections.Generic;

public class ClothingItemDatabase
{
	//
	// cached DescriptionDatabase search results
	//
	public static List<ClothingItemDescription> _clothingItemDescriptions;
	public static List<ClothingItemDescription> clothingItemDescriptions{
		get{
			// Fetched only on first access; afterwards the same list instance is returned, so all
			// callers share it.
			if (_clothingItemDescriptions == null)
			{
				_clothingItemDescriptions = DescriptionDatabase.FindDescriptions<ClothingItemDescription>();
			}
			
			return _clothingItemDescriptions;
		}
	}
	
	//
	// finder function
	//
	public static List<ClothingItemDescription> GetClothingItemDescriptionsForPenguin(int penguinDescriptionId)
	{
		// A new list is built on each call and is empty when no item has this penguin id.
		List<ClothingItemDescription> found = new List<ClothingItemDescription>();
		
		foreach (ClothingItemDescription clothingItemDescription in clothingItemDescriptions) {
			if (penguinDescriptionId == clothingItemDescription.penguinId) {
				found.Add(clothingItemDescription);
			}
		}
		
		return found;
	}
	
	public static List<ClothingItemDescription> GetAllClothingItemsForPenguin(int penguinDescriptionId)
	{
		List<ClothingItemDescription> found = new List<ClothingItemDescription>();
		foreach (ClothingItemDescription clothingItemDescription in clothingItemDescriptions) {
			if (penguinDescriptionId == clothingItemDescription.penguinId) {
				found.Add(clothingItemDescription);
			}
		}
		
		return found;
	}
	
	public static List<string> GetUnusedPenguinPartNames(int penguinDescriptionId)
	{
		List<string> found = new List<string>();
		
		foreach (ClothingItemDescription clothingItemDescription in clothingItemDescriptions) {
			if (penguinDescriptionId == clothingItemDescription.penguinId
				&& !MainController.instance.localPlayer.IsItemUsed(clothingItemDescription)
				)
			{
				// Every part name of each unused item is added, so a name shared by two unused
				// items appears twice.
				found.AddRange(clothingItemDescription.partNames);
			}
		}
		
		return found;
	}
	
	public static void EnsureDefaultItems(LocalPlayer player)
	{
		foreach (ClothingItemDescription clothingItemDescription in clothingItemDescriptions)
		{
			// Only default items the player lacks are created, and each new one is also added to
			// the used items straight away.
			if (clothingItemDescription.isDefault && !player.OwnsItem(clothingItemDescription, 1))
			{
				// create new item
				var item = clothingItemDescription.CreateItem();
				player.AddItem(item);
				player.AddUsedItem(item);
			}
		}
	}
}
