using UnityEngine;
using System.Collections.Generic;
using Utils;

/// <summary>
/// Lazily created singleton that caches prefabs loaded through Resources by path.
/// </summary>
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
		GameObject srcGo = this.GetGameObject(name);
		if(srcGo != null)
		{
			return (GameObject)GameObject.Instantiate(srcGo);
		}
		return null;
	}

	public GameObject InstantiateGameObject(string name, Transform parent)
	{
		GameObject srcGo = this.GetGameObject(name);
		if(srcGo != null)
		{
			return GameObjectUtils.InstantiateGameObject(srcGo, parent);
		}
		return null;
	}

	public bool IsGameObjectCached(string name)
	{
		return cachedGameObjects.ContainsKey(name);
	}

	/// <summary>
	/// Failed loads are not cached, so a missing name hits Resources.Load on every call.
	/// </summary>
	public GameObject GetGameObject(string name)
	{
		GameObject go = null;

		// load the prefab into the cached assets collection
		if (!this.cachedGameObjects.TryGetValue(name, out go))
		{
			go = Resources.Load(name) as GameObject;
			if(go != null)
			{
				this.cachedGameObjects.Add(name, go);
			}
		}

		return go;

	}

	/// <summary>
	/// This only drops the cache entry. The asset stays in memory until unused assets are unloaded.
	/// </summary>
	public void UnloadGameObject(string name)
	{
		GameObject go = null;

		// remove the prefab from the cached prefabs collection
		if (this.cachedGameObjects.TryGetValue(name, out go))
		{
			this.cachedGameObjects.Remove(name);
		}
	}

	public void UnloadAll()
	{
		this.cachedGameObjects.Clear();
		// Cache references must be cleared first, or the prefabs would still count as used.
		Resources.UnloadUnusedAssets();
	}
}
