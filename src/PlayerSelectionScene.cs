/*
 * Penguin selection carousel. Start spawns a selection penguin for each shop description that is
 * available or owned, lays them out penguinSpacing apart, and slides the camera onto the last
 * selected penguin. Selection lives in targetPenguin and selectedPenguinDescription; SelectPenguin
 * updates both, fires penguinSelectEvent and moves the camera along z. Presses and drags scroll
 * the camera and snap to the nearest penguin, while the left and right methods step through the
 * list and wrap around. While enabled, it reacts to purchase and level-up events.
 */
using UnityEngine;
using System.Collections.Generic;
using Utils;
using Holoville.HOTween;
using System;
using EventExtension;

public class PlayerSelectionScene : SingletonBehaviour
{
	/// <summary>
	/// Fired with the new description whenever the selection changes.
	/// </summary>
	public event Action<PenguinDescription> penguinSelectEvent;

	public Camera targetCamera;
	/// <summary>
	/// A random one of these plays each time a penguin is selected or bought.
	/// </summary>
	public string[] penguinSelectAnimationNames = { "select", "tinyjump", "wave", "bowing" };
	/// <summary>
	/// Used for the layout and, halved, as the flick bias in OnPress.
	/// </summary>
	public float penguinSpacing = 4f;
	public PenguinDescription selectedPenguinDescription;
	/// <summary>
	/// List order is the order of the descriptions and defines the left and right indices.
	/// </summary>
	List<GameObject> penguins;
	GameObject targetPenguin;
	/// <summary>
	/// dragSpeed is the screen-space pointer movement of the last drag call.
	/// </summary>
	Vector3 lastDragMousePosition, dragSpeed;
	/// <summary>
	/// Set by wrap-around navigation and cleared by the next non-instant camera move.
	/// </summary>
	bool rightToLeft, leftToRight;

	void Awake()
	{
		RegisterInstance();
	}

	void Start()
	{
		Menus.instance.resourcePanel.SetActive(true);
		ClothingItemDatabase.EnsureDefaultItems(MainController.instance.localPlayer);
				
		PenguinDescription[] penguinDescriptions = PenguinDatabase.GetAllPenguinDescriptionsInShop();

		// Instantiate penguins.
		GameObject selectedPenguin = null;
		penguins = new List<GameObject>();
		for (int i = 0; i < penguinDescriptions.Length; i++)
		{
			PenguinDescription penguinDescription = penguinDescriptions[i];

			// OwnsItem with count 1 lets owned penguins that are no longer sold still appear.
			if (penguinDescription.AvailableInShop() || MainController.instance.localPlayer.OwnsItem(penguinDescription, 1))
			{

				GameObject newPenguin = BradevioMainController.instance.InstantiateGameObjectUnderRootScene("CharacterSelection/selection_penguin");
				SelectionPenguinController selectionPenguin = newPenguin.GetComponent<SelectionPenguinController>();
				selectionPenguin.SetPenguinDescription(penguinDescription);
				
				penguins.Add(newPenguin);
				selectionPenguin.PlayAnimation("idle");
				
				if (penguinDescription == MainController.instance.localPlayer.lastSelectedPenguin)
				{
					selectedPenguin = newPenguin;
				}
			}
		}
			
		GameObjectUtils.PositionInGrid(penguins, Vector3.zero, 0, 0, penguinSpacing);

		// Select and focus on the first penguin.
		if (selectedPenguin == null)
		{
			// At least one penguin must have been created, or this index fails.
			selectedPenguin = penguins[0];
		}
		Vector3 cameraPos = targetCamera.transform.position;
		// The camera starts 5 units short of the penguin in z, so the non-instant select below
		// tweens it in. Example: a penguin at z 8 puts the camera at 3, then it slides to 8.
		cameraPos.z = selectedPenguin.transform.position.z - 5;
		targetCamera.transform.position = cameraPos;
		SelectPenguin(selectedPenguin, false);

		CameraUtils.FadeCamera(0.2f, false);
	}

	public static PlayerSelectionScene instance
	{
		get { return GetInstance<PlayerSelectionScene>(); }
	}

	void OnEnable()
	{
		Menus.instance.penguinSelectionMenu.menuBase.Activate();
		GameEventManager.instance.PurchasedPenguinEvent += OnPurchasedPenguinEvent;
		GameEventManager.instance.PenguinLevelledUpEvent += OnPenguinLevelledUpEvent;
    }

	void OnDisable()
	{
		// Only do things if we are not quitting.
		if (!MainController.instance.quit)
		{
			if (Menus.instance != null)
			{
				Menus.instance.penguinSelectionMenu.menuBase.Deactivate();
			}

			if (GameEventManager.instance != null)
			{
				GameEventManager.instance.PurchasedPenguinEvent -= OnPurchasedPenguinEvent;
				GameEventManager.instance.PenguinLevelledUpEvent -= OnPenguinLevelledUpEvent;
			}
		}
	}

	public void OnPenguinLevelledUpEvent(PenguinItem penguinItem)
	{
		SelectionPenguinController penguinController = FindPenguin(penguinItem.penguinDescription);
		// FindPenguin's result is used without a check, so the levelled penguin must be in the
		// carousel.
		penguinController.PlayAnimation("celebrate");
		penguinController.QueueAnimation("idle");
	}

	void OnPurchasedPenguinEvent(PenguinDescription penguinDescription)
	{
		SelectionPenguinController penguinController = FindPenguin(penguinDescription);
		if (penguinController != null)
		{
			penguinController.PlayAnimation(penguinSelectAnimationNames[RandomUtils.RangeInt(0, penguinSelectAnimationNames.Length)]);
			penguinController.QueueAnimation("idle");

			// Selection is switched here directly instead of through SelectPenguin, so no select
			// sound plays.
			if (penguinDescription != selectedPenguinDescription)
			{
				targetPenguin = penguinController.gameObject;
				selectedPenguinDescription = penguinDescription;
				penguinSelectEvent.Fire(selectedPenguinDescription);
				FocusCameraOnPenguin(penguinController.gameObject, false);
			}
		}
	}

	public SelectionPenguinController selectedPenguinController
	{
		get
		{
			if (targetPenguin != null)
			{
				return targetPenguin.GetComponent<SelectionPenguinController>();
			}
			else
			{
				return null;
			}
		}
	}

	public void SelectPenguin(GameObject newPenguin, bool instant)
	{
		// Re-selecting the current penguin skips the animation, event and sound, but still
		// re-centers the camera below.
		if (newPenguin != targetPenguin)
		{
			targetPenguin = newPenguin;
			SelectionPenguinController targetPenguinController = selectedPenguinController;
			
			targetPenguinController.PlayAnimation(penguinSelectAnimationNames[RandomUtils.RangeInt(0, penguinSelectAnimationNames.Length)]);
			targetPenguinController.QueueAnimation("idle");
			selectedPenguinDescription = targetPenguinController.penguinDescription;
			penguinSelectEvent.Fire(selectedPenguinDescription);
			targetPenguinController.PlaySound();
		}

		FocusCameraOnPenguin(targetPenguin, instant);
	}

	public bool IsSelectedPenguinLocked()
	{		
		// Locked when the local player does not own the penguin with count 1.
		return !MainController.instance.localPlayer.OwnsItem(selectedPenguinDescription, 1);
	}

	void FocusCameraOnPenguin(GameObject penguin, bool instant)
	{
		Vector3 dstPos = targetCamera.transform.position;
		// Only z changes; the camera keeps its x and y.
		dstPos.z = penguin.transform.position.z;
		FocusCameraOnPosition(dstPos, instant);
	}

	void FocusCameraOnPosition(Vector3 targetPosition, bool instant)
	{
		if (instant)
		{
			targetCamera.transform.position = targetPosition;
		}
		else
		{
			Vector3 teleportPosition = new Vector3();
			teleportPosition.x = targetPosition.x;
			teleportPosition.y = targetPosition.y;
			// Wrapping around: jump the camera past the target, then tween back.
			if (rightToLeft)
			{
				Debug.Log("rightToLeft");
				rightToLeft = false;
				// Example: wrapping from the first penguin to the last one at z 12 jumps the
				// camera to 14, then tweens to 12 over one second.
				teleportPosition.z = targetPosition.z + 2f;
				targetCamera.transform.position = teleportPosition;
	
				HOTween.To(targetCamera.transform, 1f, new TweenParms().Prop("position", targetPosition).Ease(EaseType.EaseOutQuint));
			}
			else if (leftToRight)
			{
				Debug.Log("LeftToRight");
				leftToRight = false;
				teleportPosition.z = targetPosition.z - 2f;
				targetCamera.transform.position = teleportPosition;
				
				HOTween.To(targetCamera.transform, 1f, new TweenParms().Prop("position", targetPosition).Ease(EaseType.EaseOutQuint));
			}
			else
			{
				Debug.Log("======");
				HOTween.To(targetCamera.transform, 1f, new TweenParms().Prop("position", targetPosition).Ease(EaseType.EaseOutQuint));
			}
		}
	}

	public GameObject GetClosestPenguin(Vector3 point)
	{
		// The list must not be empty. Ties keep the earlier index, and distances are compared
		// squared to avoid square roots.
		GameObject closestPenguin = penguins[0];
		float minDistanceSquared = (closestPenguin.transform.position - point).sqrMagnitude;
		for (int i = 1; i < penguins.Count; i++)
		{
			float penguinDistanceSquared = (penguins[i].transform.position - point).sqrMagnitude;
			if (penguinDistanceSquared < minDistanceSquared)
			{
				closestPenguin = penguins[i];
				minDistanceSquared = penguinDistanceSquared;
			}
		}
		return closestPenguin;
	}

	public void SelectPenguinToTheRight()
	{
		if (targetPenguin != null)
		{
			// "Right" means a lower index; from index 0 it wraps to the last penguin, so with 4
			// penguins it goes 0 to 3.
			int nextIndex = GetTargetPenguinIndex() - 1;

			if (nextIndex >= 0)
			{
				SelectPenguin(penguins[nextIndex], false);	
			}
			else
			{
				rightToLeft = true;
				SelectPenguin(penguins[penguins.Count-1], false);
			}
		}
	}

	public void SelectPenguinToTheLeft()
	{
		if (targetPenguin != null)
		{
			// "Left" means a higher index; from the last penguin it wraps to index 0.
			int nextIndex = GetTargetPenguinIndex() + 1;

			if (nextIndex < penguins.Count)
			{
				SelectPenguin(penguins[nextIndex], false);
			}
			else
			{
				leftToRight = true;
				SelectPenguin(penguins[0],false);
			}

		}
	}

	public int GetTargetPenguinIndex()
	{
		if (targetPenguin != null)
		{
			// IndexOf gives -1 if the target is not in the list.
			return penguins.IndexOf(targetPenguin);
		}
		return 0;
	}

	/// <summary>
	/// This ignores wrap-around, so the navigation methods still work when it is false.
	/// </summary>
	public bool HasMorePenguinToTheRight()
	{
		return GetTargetPenguinIndex() > 0;
	}

	public bool HasMorePenguinToTheLeft()
	{
		return GetTargetPenguinIndex() < (penguins.Count - 1);
	}

	SelectionPenguinController FindPenguin(PenguinDescription penguinDescription)
	{
		foreach (var penguin in penguins)
		{
			SelectionPenguinController selectionPenguinController = penguin.GetComponent<SelectionPenguinController>();
			// Matched by reference to the description; null when no penguin has it.
			if (selectionPenguinController.penguinDescription == penguinDescription)
			{
				return selectionPenguinController;
			}
		}
		return null;
	}

	public void OnDrag()
	{
		// Stops any camera tween so it does not fight the drag.
		HOTween.Kill(targetCamera.transform);
		Vector3 currentMousePosition = Input.mousePosition;
		if (lastDragMousePosition != currentMousePosition)
		{
			Vector3 cameraPosition = targetCamera.transform.position;
			// Both pointer positions are projected at the same depth, so the camera's z moves by
			// the world distance the pointer covered, in the opposite direction.
			cameraPosition.z += GetMousePositionInWorld(lastDragMousePosition).z - GetMousePositionInWorld(currentMousePosition).z;
			targetCamera.transform.position = cameraPosition;

			dragSpeed = currentMousePosition - lastDragMousePosition;

			lastDragMousePosition = currentMousePosition;
		}
		else
		{
			// A drag call without movement clears the speed, so holding still before release does
			// not flick.
			dragSpeed = Vector3.zero;
		}
	}

	public void OnPress(bool isDown)
	{
		if (isDown)
		{
			dragSpeed = Vector3.zero;
			lastDragMousePosition = Input.mousePosition;
		}
		else if (dragSpeed != Vector3.zero)
		{
			Vector3 cameraPosition = targetCamera.transform.position;

			// A flick of 5 pixels or more per call shifts the snap point by half the spacing.
			// Example: spacing 4 and dragSpeed.x 8 add 2 to z before the closest penguin is found.
			if (dragSpeed.x >= 5f)
			{
				cameraPosition.z += penguinSpacing / 2;
			}
			else if (dragSpeed.x <= -5f)
			{
				cameraPosition.z -= penguinSpacing / 2;
			}

			// A release with zero drag speed, such as a tap, does not snap or select.
			SelectPenguin(GetClosestPenguin(cameraPosition), false);

		}
	}

	Vector3 GetMousePositionInWorld(Vector3 mousePosition)
	{
		// Depth is the distance from the camera to the nearest point of this object's collider
		// bounds, so the pointer is projected onto that distance.
		mousePosition.z = (this.collider.ClosestPointOnBounds(targetCamera.transform.position) - targetCamera.transform.position).magnitude;
		return targetCamera.ScreenToWorldPoint(mousePosition);
	}

	public void SetDraggingEnabled(bool enabled)
	{
		if (collider != null)
		{
			collider.enabled = enabled;
		}
	}

	void OnDestroy()
	{
		RemoveInstance();
	}
}
