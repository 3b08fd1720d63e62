/*
 * Fills in the message and button labels, then activates the menu.
 */
using UnityEngine;

public class InfoAlert : MenuElement
{
	public UILabel label;
	public UILabel buttonLabel;
	
    public void Show(string text, string buttonText)
    {
        label.text = text;
        buttonLabel.text = buttonText;
        menuBase.Activate();
    }
}
