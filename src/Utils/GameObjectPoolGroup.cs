/*
 * Group of GameObject pools keyed either by a Resources path string or by a source GameObject.
 * CreateObjectPool chooses the pool constructor by the key's type, and each new pool gets the
 * group's shared parent and object limit.
 */
using UnityEngine;

namespace Utils
{
	public class GameObjectPoolGroup : ObjectPoolGroup<object, GameObjectPool, GameObject>
	{
		int maxPoolObjects;
		Transform attachToParent;

		public GameObjectPoolGroup(int maxPoolObjects, Transform attachToParent)
		{
			this.maxPoolObjects = maxPoolObjects;
			this.attachToParent = attachToParent;
		}

		public GameObject BorrowGameObject(string name)
		{
			return BorrowObject(name);
		}
		
		public GameObject BorrowGameObject(GameObject srcGameObject)
		{
			return BorrowObject(srcGameObject);
		}

		protected override GameObjectPool CreateObjectPool(object key)
		{
			GameObjectPool objectPool = null;
			if(key is string)
			{
				objectPool = new GameObjectPool(key as string, this.attachToParent);
			}
			else if(key is GameObject)
			{
				objectPool = new GameObjectPool(key as GameObject, this.attachToParent);
			}

			// A key of any other type produces no pool, and null is returned.
			if(objectPool != null)
			{
				objectPool.maxPoolObjects = this.maxPoolObjects;
			}
			return objectPool;
		}
	}
}
