/*
 * Menu row that shows a DebugValueDescription's float and writes user input back to it, formatting
 * and parsing with the invariant culture.
 */
using UnityEngine;
using System.Globalization;

public class DebugValueEntry : DebugEntry
{
	public UIInput valueInput;
	
	public override void RefreshEntry()
	{
		base.RefreshEntry ();
		
		RefreshValue();
	}
	
	public DebugValueDescription debugValueDescription
	{
		get
		{
			return description.debug as DebugValueDescription;
		}
	}
	
	public void RefreshValue()
	{
		valueInput.text = debugValueDescription.GetValue().ToString(CultureInfo.InvariantCulture); 
	}
	
	public void OnSubmit(string text)
	{
		float number;
		// Text such as "0.5" or "1e3" parses, while text that fails, such as "abc", changes
		// nothing.
		if(float.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
		{
			debugValueDescription.SetValue(number);
		}
		
		// The value is always re-read so rejected input is replaced by the current value.
		RefreshValue();
	}
}
