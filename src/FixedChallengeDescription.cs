using System;
using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// A challenge whose sessions always have the same tasks: the ones its task entries name, in order
/// (the daily and the weekly challenge).
/// </summary>
public class FixedChallengeDescription : ChallengeDescription
{
	public List<ChallengeTaskEntryDescription> taskEntries = new List<ChallengeTaskEntryDescription>();

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		foreach (XElement taskElement in element.Elements("task"))
		{
			ChallengeTaskEntryDescription taskEntry = new ChallengeTaskEntryDescription();
			taskEntry.InitializeFromXml(taskElement);
			taskEntries.Add(taskEntry);
		}
	}

	public override List<ChallengeTaskDescription> PickChallengeTasks(DateTime dateTime)
	{
		List<ChallengeTaskDescription> tasks = new List<ChallengeTaskDescription>();
		foreach (ChallengeTaskEntryDescription taskEntry in taskEntries)
		{
			tasks.Add(DescriptionDatabase.FindDescription<ChallengeTaskDescription>(taskEntry.taskId));
		}
		return tasks;
	}
}
