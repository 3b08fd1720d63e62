using System;
using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// A challenge (the daily and the weekly one) whose every session gives the tasks its
/// &lt;task taskId="…"/&gt; entries name, in their order.
/// </summary>
public class TaskListChallengeDescription : ChallengeDescription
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
