/*
 * Abstract description for a challenge whose time windows come from an optional times child
 * element. It creates ChallengeItem instances and leaves the choice of tasks for a given moment to
 * subclasses.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Item;

public abstract class ChallengeDescription : ItemDescription
{
	public QuestTimeGroupDescription timeGroup = new QuestTimeGroupDescription();
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		// Without a times element, timeGroup stays as freshly constructed.
		XElement timesElement = element.Element("times");
		if (timesElement != null)
		{
			timeGroup.InitializeFromXml(timesElement);
		}
	}

	public override BaseItem CreateItem()
	{
		return CreateChallengeItem();
	}

	public ChallengeItem CreateChallengeItem()
	{
		return new ChallengeItem(this);
	}

	/// <summary>
	/// Called by ChallengeItem whenever a new session begins, with the current time.
	/// </summary>
	public abstract List<ChallengeTaskDescription> PickChallengeTasks(DateTime dateTime);
}
