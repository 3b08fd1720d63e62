/*
 * Menu row that runs its description's debug action on click and then redraws the row.
 */
using UnityEngine;

public class DebugActionEntry : DebugEntry
{		
	public DebugActionDescription debugActionDescription
	{
		get
		{
			return description.debug as DebugActionDescription;
		}
	}
	
	void OnClick()
	{
		debugActionDescription.Start();
		RefreshEntry();
	}
}
