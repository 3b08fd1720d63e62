/*
 * Component on a pooled clone that points back to the pool that made it.
 */
using UnityEngine;

public class GameObjectPoolElement : MonoBehaviour
{
	public GameObjectPool gameObjectPool;
}
