/*
 * Menu row that shows a DebugTextDescription's text and sends submitted input back to it.
 */
using UnityEngine;

public class DebugTextEntry : DebugEntry
{
	public UIInput textInput;
	
	public override void RefreshEntry()
	{
		base.RefreshEntry ();
		
		RefreshText();
	}
	
	public DebugTextDescription debugTextDescription
	{
		get
		{
			return description.debug as DebugTextDescription;
		}
	}
	
	public void RefreshText()
	{
		textInput.text = debugTextDescription.GetText (); 
	}
	
	public void OnSubmit(string text)
	{
		debugTextDescription.SetText(text);
		// The field is re-read so it shows what the description actually stored.
		RefreshText();
	}
}
