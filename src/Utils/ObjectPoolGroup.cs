using System.Collections.Generic;

namespace Utils
{
	/// <summary>
	/// One pool per key, made the first time the key is asked for.
	/// </summary>
	public abstract class ObjectPoolGroup<TKey, TPool, T> where TPool : ObjectPool<T>
	{
		private Dictionary<TKey, TPool> pools = new Dictionary<TKey, TPool>();

		/// <summary>
		/// The key's pool, made on first use. Null when the group makes no pool for such a key.
		/// </summary>
		public TPool GetPool(TKey key)
		{
			TPool pool;
			if (!pools.TryGetValue(key, out pool))
			{
				pool = CreateObjectPool(key);
				if (pool != null)
				{
					pools.Add(key, pool);
				}
			}
			return pool;
		}

		/// <summary>
		/// The default value (null for objects) when the group makes no pool for the key.
		/// </summary>
		public T BorrowObject(TKey key)
		{
			TPool pool = GetPool(key);
			if (pool == null)
			{
				return default(T);
			}
			return pool.BorrowObject();
		}

		/// <summary>
		/// Destroys every pool; the next request for a key makes a new one.
		/// </summary>
		public void Clear()
		{
			foreach (TPool pool in pools.Values)
			{
				pool.Destroy();
			}
			pools.Clear();
		}

		public void Destroy()
		{
			Clear();
		}

		protected abstract TPool CreateObjectPool(TKey key);
	}
}
