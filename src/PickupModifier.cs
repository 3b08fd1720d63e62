/*
 * Base for transforms applied to a spawned pickup object, which return the object to use.
 */
using UnityEngine;

public abstract class PickupModifier
{
	public abstract GameObject ModifyPickup(GameObject pickup);
}
