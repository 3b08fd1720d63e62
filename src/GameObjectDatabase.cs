/*
 * Lazily created process-wide cache of prefabs loaded from Resources by path name. GetGameObject
 * loads a prefab on its first request and keeps it, the instantiate methods clone the cached
 * prefab, and the unload methods drop cache entries. A name that fails to load is not cached, so
 * each later request tries the load again.
 */
using UnityEngine;
using System.Collections.Generic;
using Utils;

public class GameObjectDatabase
{
	static GameObjectDatabase _instance;

	Dictionary<string, GameObject> cachedGameObjects;

	public GameObjectDatabase()
	{
		this.cachedGameObjects = new Dictionary<string, GameObject>();
	}

	public static GameObjectDatabase instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new GameObjectDatabase();
			}
			return _instance;
		}
	}

	public GameObject InstantiateGameObject(string name)
	{
		GameObject prefab = this.GetGameObject(name);
		if(prefab != null)
		{
			// When the name does not resolve to a GameObject, null is returned instead of an
			// exception being thrown.
			return (GameObject)GameObject.Instantiate(prefab);
		}
		return null;
	}

	public GameObject InstantiateGameObject(string name, Transform parent)
	{
		GameObject prefab = this.GetGameObject(name);
		if(prefab != null)
		{
			return GameObjectUtils.InstantiateGameObject(prefab, parent);
		}
		return null;
	}

	public bool IsGameObjectCached(string name)
	{
		return cachedGameObjects.ContainsKey(name);
	}

	public GameObject GetGameObject(string name)
	{
		GameObject prefab = null;

		// load the prefab into the cached assets collection
		if (!this.cachedGameObjects.TryGetValue(name, out prefab))
		{
			prefab = Resources.Load(name) as GameObject;
			if(prefab != null)
			{
				this.cachedGameObjects.Add(name, prefab);
			}
		}

		return prefab;

	}

	public void UnloadGameObject(string name)
	{
		GameObject prefab = null;

		// remove the prefab from the cached prefabs collection
		if (this.cachedGameObjects.TryGetValue(name, out prefab))
		{
			// This only drops the cached reference; the asset memory is freed later, for example
			// by the UnloadUnusedAssets call in UnloadAll.
			this.cachedGameObjects.Remove(name);
		}
	}

	public void UnloadAll()
	{
		this.cachedGameObjects.Clear();
		// The dictionary is cleared first so that its references no longer keep the prefabs alive
		// when UnloadUnusedAssets runs.
		Resources.UnloadUnusedAssets();
	}
}
