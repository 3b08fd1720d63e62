/*
 * Object pool of GameObject clones, made either from a Resources path through GameObjectDatabase
 * or from a source GameObject. All clones are created under a single named parent object, and
 * returned clones are moved back under it. The class overrides the base ObjectPool's create,
 * activate, deactivate and destroy hooks. Each new clone gets a GameObjectPoolElement that points
 * back to this pool, so code that holds only the clone can find where to return it.
 */
using UnityEngine;
using Utils;


public class GameObjectPool : ObjectPool<GameObject>
{
	string gameObjectName;
	GameObject srcGameObject;
	Transform poolParent;
	/// <summary>
	/// Holds the Time.time of the latest BorrowGameObject call; borrows made directly through the
	/// base BorrowObject do not update it.
	/// </summary>
	public float lastBorrowTime;
	
	public GameObjectPool(string gameObjectName, Transform attachToParent) : base()
	{
		this.gameObjectName = gameObjectName;
		this.CreatePoolParent(gameObjectName, attachToParent);
	}
	
	public GameObjectPool(GameObject srcGameObject, Transform attachToParent) : base()
	{
		this.srcGameObject = srcGameObject;
		this.CreatePoolParent(srcGameObject.name, attachToParent);
	}

	public GameObject BorrowGameObject()
	{
		this.lastBorrowTime = Time.time;
		return this.BorrowObject();
	}

	void CreatePoolParent(string poolParentName, Transform attachToParent)
	{
		// Example: a pool for "Enemy" gets a parent object named "[Pool] Enemy".
		poolParentName = "[Pool] " + poolParentName;
		this.poolParent = new GameObject(poolParentName).transform;
		if(attachToParent != null)
		{
			GameObjectUtils.AttachGameObjectToParent(this.poolParent, attachToParent, true);
		}
	}

	public void ReturnGameObject(GameObject gameObject)
	{
		// Reparenting before ReturnObject puts the clone back under the pool parent even if the
		// borrower moved it elsewhere in the hierarchy.
		GameObjectUtils.AttachGameObjectToParent(gameObject.transform, this.poolParent, true);
		this.ReturnObject(gameObject);
	}

	protected override GameObject CreateNewObject()
	{
		GameObject go = null;
		// Each constructor sets only one of the two sources, and the name is checked first.
		if(this.gameObjectName != null)
		{
			go = GameObjectDatabase.instance.InstantiateGameObject(this.gameObjectName, this.poolParent);
		}
		else if(this.srcGameObject != null)
		{
			go = GameObjectUtils.InstantiateGameObject(this.srcGameObject, this.poolParent);
		}

		//create a pool element for this object
		GameObjectPoolElement poolElement = go.AddComponent<GameObjectPoolElement>();
		poolElement.gameObjectPool = this;

		return go;
	}

	protected override void DeactivateObject(GameObject objectToReset)
	{
		objectToReset.SetActive(false);
	}

	protected override void ActivateObject(GameObject objectToReset)
	{
		objectToReset.SetActive(true);
	}

	protected override void DestroyObject(GameObject objectToDestroy)
	{
		GameObject.Destroy(objectToDestroy);
	}

	/// <summary>
	/// Clones that a borrower has moved out from under the pool parent are not destroyed by this
	/// call.
	/// </summary>
	public override void Destroy ()
	{
		if(this.poolParent != null)
		{
			//destroy the parent game object for this pool - all pool clones are attached under it
			GameObject.Destroy(this.poolParent.gameObject);
		}
	}

}
