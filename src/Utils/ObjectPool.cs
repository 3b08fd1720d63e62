using System.Collections.Generic;

namespace Utils
{
	/// <summary>
	/// Keeps returned objects to hand out again instead of making new ones. At most
	/// maxPoolObjects wait in the pool; one returned beyond that is destroyed.
	/// </summary>
	public abstract class ObjectPool<T>
	{
		public int maxPoolObjects = int.MaxValue;

		private Stack<T> pooledObjects = new Stack<T>();

		public ObjectPool()
		{
		}

		/// <summary>
		/// The object returned last, made active again, or a new one when the pool is empty.
		/// </summary>
		public T BorrowObject()
		{
			T borrowedObject;
			if (pooledObjects.Count > 0)
			{
				borrowedObject = pooledObjects.Pop();
			}
			else
			{
				borrowedObject = CreateNewObject();
			}
			ActivateObject(borrowedObject);
			return borrowedObject;
		}

		public void ReturnObject(T returnedObject)
		{
			if (pooledObjects.Count < maxPoolObjects)
			{
				DeactivateObject(returnedObject);
				pooledObjects.Push(returnedObject);
			}
			else
			{
				DestroyObject(returnedObject);
			}
		}

		/// <summary>
		/// Destroys the objects waiting in the pool; borrowed ones are left to their borrowers.
		/// </summary>
		public virtual void Destroy()
		{
			while (pooledObjects.Count > 0)
			{
				DestroyObject(pooledObjects.Pop());
			}
		}

		protected abstract T CreateNewObject();
		protected abstract void ActivateObject(T objectToActivate);
		protected abstract void DeactivateObject(T objectToDeactivate);
		protected abstract void DestroyObject(T objectToDestroy);
	}
}
