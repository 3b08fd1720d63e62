using UnityEngine;
using System.Collections.Generic;
using Utils;

public class DebugMenu : MenuElement
{
	public GameObject debugEntryPrefab;
	public GameObject debugValueEntryPrefab;
	public GameObject debugTextEntryPrefab;
	
	public UIGrid grid;
	
	void Awake()
	{
		// This menu should be fully dynamic, so destroy any entries placed in the scene in Awake to verify.
		RemoveAllEntries();
	}
	
	/// <summary>
	/// Entries are rebuilt on each enable and destroyed on disable, so the list always follows the
	/// current descriptions.
	/// </summary>
	void OnEnable()
	{
		RefreshEntries();
	}
	
	void OnDisable()
	{
		RemoveAllEntries();
	}
	
	private void RemoveAllEntries()
	{
		// Immediate destruction removes old children from the grid before new ones are added and
		// repositioned.
		GameObjectUtils.DestroyAllChildrenImmediate(grid.transform);
	}
	
	public void RefreshEntries()
	{
		RemoveAllEntries();
		
		List<DebugEntryDescription> descriptions = DescriptionDatabase.FindDescriptions<DebugEntryDescription>();
		
		// Create custom entries
		foreach(DebugEntryDescription description in descriptions)
		{
			GameObject debugEntryObject;
			
			// Select debug entry object depending on value
			if(description.debug is DebugValueDescription)
			{
				debugEntryObject = GameObjectUtils.InstantiateGameObject(debugValueEntryPrefab, grid.transform);
			}
			else if(description.debug is DebugTextDescription) 
			{
				debugEntryObject = GameObjectUtils.InstantiateGameObject(debugTextEntryPrefab, grid.transform);
			}
			else
			{
				debugEntryObject = GameObjectUtils.InstantiateGameObject(debugEntryPrefab, grid.transform);
			}
			
			DebugEntry debugEntry = debugEntryObject.GetComponent<DebugEntry>();
			debugEntry.SetDebugEntryDescription(description);
		}
		
		// Lays out only after all entries exist, so the grid sees the full set.
		grid.Reposition();
	}
}
