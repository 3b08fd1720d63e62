/*
 * Base for a menu label showing one stat upgrade: Refresh writes the subclass's text for a penguin
 * item.
 */
using UnityEngine;
using Utils;

public abstract class StatUpgradeEntry : MenuElement
{
	public UILabel statLabel;

	protected abstract string GetText(PenguinItem penguinItem);

	public void Refresh(PenguinItem penguinItem)
	{
		statLabel.text = GetText(penguinItem);
	}

	/// <summary>
	/// Lets callers find the entry that displays a given upgrade description type.
	/// </summary>
	public abstract bool IsMatchingStatUpgradeDescription(StatUpgradeDescription statUpgradeDescription);
}
