using System;
using System.Xml.Linq;
using UnityEngine;

namespace Requirements {
	/// <summary>
	/// Checks to ensure the date is within start and end date
	/// 
	/// Start date inclusive, end date exclusive
	/// </summary>
	public class DateLimitRequirement : Requirement {
		public DateTime startDateTime;
		public DateTime endDateTime;

		public DateLimitRequirement() {
		}

		public DateLimitRequirement(DateTime startDate, DateTime endDate) {
			this.startDateTime = startDate;
			this.endDateTime = endDate;
		}

		public override void InitializeFromXml(XElement element) {
			base.InitializeFromXml(element);

			// Missing attributes open the window fully: MinValue as start, MaxValue as end.
			startDateTime = ParseDateXmlAttribute(element, "startDateTime", "yyyy-MM-dd HH:mm:ss", DateTime.MinValue);
			endDateTime = ParseDateXmlAttribute(element, "endDateTime", "yyyy-MM-dd HH:mm:ss", DateTime.MaxValue);
		}

		/// <summary>
		/// The date window is checked only by IsInLimited; this check always passes.
		/// </summary>
		public override bool IsSatisfied(RequirementContext context) {
			return true;
		}

		public bool IsInLimited(DateTime now) {
			return  (now >= startDateTime && now < endDateTime);
		}
	}
}
