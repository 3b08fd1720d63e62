/*
 * Letter pickup that draws a random letter from the game's shared pool when it is enabled, shows
 * the matching letter model, and returns the letter to the pool when it is disabled.
 */
using System;
using Utils;
using UnityEngine;

public class LetterPickup : Pickup
{
	public char letter;
	GameObject letterGameObject;

	protected override void OnEnablePickup()
	{
		// '\0' marks "no letter", which is what remains when the pool is empty.
		letter = '\0';

		if (MainGame.instance.lettersLeft.Count > 0)
		{
			letter = MainGame.instance.lettersLeft[RandomUtils.RangeInt(0, MainGame.instance.lettersLeft.Count)];
			// Removing the letter keeps other active pickups from drawing that same entry.
			MainGame.instance.lettersLeft.Remove(letter);
			letterGameObject = GameObjectUtils.InstantiateGameObject("PickupPrefabs/letters/Letter_" + letter, transform);
		}
	}

	protected override void OnDisablePickup()
	{
		if (HasLetter())
		{
			MainGame.instance.lettersLeft.Add(letter);
		}

		if (letterGameObject != null)
		{
			GameObject.Destroy(letterGameObject);
			letterGameObject = null;
		}
	}

	private bool HasLetter()
	{
		return letter != '\0';
	}

	protected override void OnPickedUp(MonsterController playerController)
	{
		if (HasLetter())
		{
			playerController.OnLetterPickup(letter);
		}
	}
}
