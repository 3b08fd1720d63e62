/*
 * Base menu row that holds a DebugEntryDescription and shows its name in nameLabel.
 */
using UnityEngine;

public abstract class DebugEntry : MonoBehaviour
{
	public UILabel nameLabel;
	
	public DebugEntryDescription description;
	
	public void SetDebugEntryDescription(DebugEntryDescription description)
	{
		this.description = description;
		RefreshEntry();
	}
	
	/// <summary>
	/// Subclasses call this first and then refresh their own input field.
	/// </summary>
	public virtual void RefreshEntry()
	{		
		// Title
		nameLabel.text = description.name;
	}
}
