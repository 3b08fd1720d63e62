/*
 * Holds the quest time rules built from the child elements of one XML element and answers
 * questions across all of them. The active-rule and active-frame lookups take the first match in
 * list order. The upcoming lookups take the earliest start that any rule reports and skip rules
 * that report none. HasEnded holds only when no rule's end lies after now.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

public class QuestTimeGroupDescription:Description
{
	public List<QuestTimeDescription> questTimes = new List<QuestTimeDescription>();
		
	public QuestTimeGroupDescription() {}
	
	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);

		foreach(XElement child in element.Elements()) {
			if (child != null) {
				// A child whose element name has no mapping gives null and is skipped.
				QuestTimeDescription questTimeDescription = QuestTimeXmlToTypeMappings.CreateDescriptionFromXmlName(child.Name.ToString());
				if (questTimeDescription != null) {
					questTimeDescription.InitializeFromXml(child);
					questTimes.Add(questTimeDescription);
				}
			}
		}
	}

	/// <summary>
	/// Earlier children win when windows overlap, because the first rule whose IsActive holds is
	/// returned.
	/// </summary>
	public QuestTimeDescription GetActiveQuestTime(DateTime dateTime) {
		foreach (QuestTimeDescription questTimeDescription in questTimes) {
			if (questTimeDescription.IsActive(dateTime)) {
				return questTimeDescription;
			}
		}
		return null;
	}

	public TimeFrame GetActiveTimeFrame(DateTime now) {
		foreach (QuestTimeDescription questTimeDescription in questTimes) {
			TimeFrame timeFrame = questTimeDescription.GetTimeFrame(now);
			// TimeFrame treats its end as exclusive, so a frame that ends exactly at now is not
			// active.
			if (timeFrame.IsWithinTimeFrame(now)) {
				return timeFrame;
			}
		}
		return null;
	}

	public DateTime? GetActiveStartDateTime(DateTime now) {
		TimeFrame timeFrame = GetActiveTimeFrame(now);
		if (timeFrame != null) {
			return timeFrame.startDateTime;
		}

		return null;
	}

	public DateTime? GetActiveEndDateTime(DateTime now) {
		TimeFrame timeFrame = GetActiveTimeFrame(now);
		if (timeFrame != null) {
			return timeFrame.endDateTime;
		}

		return null;
	}

	public QuestTimeDescription GetUpcomingQuestTime(DateTime dateTime) {
		if (questTimes.Count > 0) {
			DateTime startDateTime = DateTime.MaxValue;
			QuestTimeDescription upcomingQuestTimeDescription = null;
			foreach(QuestTimeDescription questTimeDescription in questTimes) {
				DateTime? testStartDateTime = questTimeDescription.GetUpcomingStartDateTime(dateTime);
				if (testStartDateTime != null) {
					DateTime nextStartDateTime = (DateTime)testStartDateTime;
					// The strict comparison keeps the earlier rule on a tie. If no rule reports an
					// upcoming start, null is returned.
					if (nextStartDateTime < startDateTime) {
						startDateTime = nextStartDateTime;
						upcomingQuestTimeDescription = questTimeDescription;
					}
				}
			}
			return upcomingQuestTimeDescription;
		}
		return null;
	}

	public DateTime? GetUpcomingStartDateTime(DateTime dateTime) {
		if (questTimes.Count > 0) {
			var startDateTime = new DateTime?();
			foreach(QuestTimeDescription questTimeDescription in questTimes) {
				var testStartDateTime = questTimeDescription.GetUpcomingStartDateTime(dateTime);
				// A null first result is replaced by the next result, so the smallest non-null
				// value comes out. Example: null, 10:00, 09:00 ends at 09:00.
				if (startDateTime == null) {
					startDateTime = testStartDateTime;
				}
				else if (testStartDateTime != null && testStartDateTime.Value < startDateTime.Value) {
					startDateTime = testStartDateTime;
				}
			}
			return startDateTime;
		}

		return null;
	}

	/// <summary>
	/// An empty list returns true.
	/// </summary>
	public bool HasEnded(DateTime dateTimeNow) {
		foreach(QuestTimeDescription questTimeDescription in questTimes) {
			if (questTimeDescription.GetEndDateTime(dateTimeNow) > dateTimeNow) {
				return false;
			}
		}
		return true;
	}
}
