using UnityEngine;
using System.Collections.Generic;

namespace Utils
{
	/// <summary>
	/// Helpers for building, finding, parenting and destroying GameObjects. Several are extension
	/// methods on Transform and GameObject.
	/// </summary>
	public static class GameObjectUtils
	{
		/// <summary>
		/// Loads the prefab by its Resources name through GameObjectDatabase and clones it under the
		/// parent. Returns null when nothing has that name.
		/// </summary>
		public static GameObject InstantiateGameObject(string name, Transform parent)
		{
			return GameObjectDatabase.instance.InstantiateGameObject(name, parent);
		}

		/// <summary>
		/// Clones the prefab under the parent with the prefab's own local position, rotation and
		/// scale, so it sits relative to the parent the way it sat relative to its own origin.
		/// </summary>
		public static GameObject InstantiateGameObject(GameObject prefab, Transform parent)
		{
			GameObject clone = (GameObject)Object.Instantiate(prefab);
			Transform prefabTransform = prefab.transform;
			Transform cloneTransform = clone.transform;
			cloneTransform.parent = parent;
			cloneTransform.localPosition = prefabTransform.localPosition;
			cloneTransform.localRotation = prefabTransform.localRotation;
			cloneTransform.localScale = prefabTransform.localScale;
			return clone;
		}

		/// <summary>
		/// With keepLocalTransform the child keeps its local position, rotation and scale, now
		/// relative to the new parent; otherwise it keeps its place in the world.
		/// </summary>
		public static void AttachGameObjectToParent(this Transform child, Transform parent, bool keepLocalTransform)
		{
			Vector3 localPosition = child.localPosition;
			Quaternion localRotation = child.localRotation;
			Vector3 localScale = child.localScale;

			child.parent = parent;

			if (keepLocalTransform)
			{
				child.localPosition = localPosition;
				child.localRotation = localRotation;
				child.localScale = localScale;
			}
		}

		/// <summary>
		/// Destroy takes effect at the end of the frame, so the children are still counted until
		/// then; use DestroyAllChildrenImmediate when they must be gone at once.
		/// </summary>
		public static void DestroyAllChildren(this Transform parent)
		{
			for (int i = parent.childCount - 1; i >= 0; i--)
			{
				Object.Destroy(parent.GetChild(i).gameObject);
			}
		}

		public static void DestroyAllChildrenImmediate(this Transform parent)
		{
			for (int i = parent.childCount - 1; i >= 0; i--)
			{
				Object.DestroyImmediate(parent.GetChild(i).gameObject);
			}
		}

		/// <summary>
		/// An object that came from a GameObjectPool goes back to its pool; any other is destroyed.
		/// </summary>
		public static void GameObjectPoolAwareDestroy(GameObject gameObject)
		{
			GameObjectPoolElement poolElement = gameObject.GetComponent<GameObjectPoolElement>();
			if (poolElement != null && poolElement.gameObjectPool != null)
			{
				poolElement.gameObjectPool.ReturnGameObject(gameObject);
			}
			else
			{
				Object.Destroy(gameObject);
			}
		}

		/// <summary>
		/// Shows or hides the object by turning its renderers and those below it on or off.
		/// </summary>
		public static void SetVisible(this GameObject gameObject, bool visible)
		{
			foreach (Renderer renderer in gameObject.GetComponentsInChildren<Renderer>(true))
			{
				renderer.enabled = visible;
			}
		}

		public static void SetLayerRecursively(GameObject gameObject, int layer)
		{
			SetLayerRecursively(gameObject.transform, layer);
		}

		public static void SetLayerRecursively(this Transform transform, int layer)
		{
			transform.gameObject.layer = layer;
			for (int i = 0; i < transform.childCount; i++)
			{
				SetLayerRecursively(transform.GetChild(i), layer);
			}
		}

		/// <summary>
		/// Every descendant (not the parent itself) whose name equals the given one, at any depth,
		/// in depth-first order.
		/// </summary>
		public static GameObject[] FindChildrenWithName(GameObject parent, string name)
		{
			return FindChildrenListWithName(parent, name).ToArray();
		}

		/// <summary>
		/// Searches maxDepth levels below the parent: 1 means the direct children only.
		/// </summary>
		public static GameObject[] FindChildrenWithName(GameObject parent, string name, int maxDepth)
		{
			List<GameObject> found = new List<GameObject>();
			AddChildrenWithName(parent.transform, name, maxDepth, found);
			return found.ToArray();
		}

		public static List<GameObject> FindChildrenListWithName(GameObject parent, string name)
		{
			List<GameObject> found = new List<GameObject>();
			AddChildrenWithName(parent.transform, name, int.MaxValue, found);
			return found;
		}

		private static void AddChildrenWithName(Transform parent, string name, int depthLeft, List<GameObject> found)
		{
			if (depthLeft <= 0)
			{
				return;
			}

			for (int i = 0; i < parent.childCount; i++)
			{
				Transform child = parent.GetChild(i);
				if (child.name == name)
				{
					found.Add(child.gameObject);
				}
				AddChildrenWithName(child, name, depthLeft - 1, found);
			}
		}

		/// <summary>
		/// The nearest component of type T on an ancestor, starting at the parent; null when none
		/// has one.
		/// </summary>
		public static T FindComponentInParent<T>(Transform transform) where T : Component
		{
			if (transform.parent == null)
			{
				return null;
			}
			return FindComponentInSelfAndParent<T>(transform.parent);
		}

		/// <summary>
		/// Like FindComponentInParent, but the object itself is checked first.
		/// </summary>
		public static T FindComponentInSelfAndParent<T>(Transform transform) where T : Component
		{
			for (Transform current = transform; current != null; current = current.parent)
			{
				T component = current.GetComponent<T>();
				if (component != null)
				{
					return component;
				}
			}
			return null;
		}

		public static T FindComponentInSelfAndParent<T>(this GameObject gameObject) where T : Component
		{
			return FindComponentInSelfAndParent<T>(gameObject.transform);
		}

		/// <summary>
		/// Places the objects in order from the start position, each the given spacing along x, y
		/// and z further than the one before.
		/// </summary>
		public static void PositionInGrid(List<GameObject> gameObjects, Vector3 startPosition, float spacingX, float spacingY, float spacingZ)
		{
			for (int i = 0; i < gameObjects.Count; i++)
			{
				gameObjects[i].transform.position = startPosition + new Vector3(spacingX * i, spacingY * i, spacingZ * i);
			}
		}
	}
}
