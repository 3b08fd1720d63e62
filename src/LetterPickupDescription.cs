/*
 * Letter pickup definition with no extra XML data; attaches LetterPickup.
 */
using UnityEngine;

public class LetterPickupDescription : GamePickupDescription
{
	public override Pickup AddPickupComponent(GameObject gameObject)
	{
		return gameObject.AddComponent<LetterPickup>();
	}
}
