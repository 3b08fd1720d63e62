using System;
using System.Xml.Linq;
using Requirements;

namespace TrackSections {
	/// <summary>
	/// A kind of track section the track generator can place. Besides the requirements read from
	/// the "requirements" child, a section asks that it joins the last section: same theme (or no
	/// theme when it starts one), same mode (or Normal when it starts one), and matching height and
	/// width types.
	/// </summary>
	public abstract class TrackSectionDescription : Description
	{
		public string theme;
		public bool themeStart;
		public bool themeEnd;

		public TrackSectionMode trackSectionMode;
		public bool modeStart;
		public bool modeEnd;

		public int startHeightType;
		public int endHeightType;
		public int startWidthType;
		public int endWidthType;

		public bool hasStartEdge;
		public bool hasEndEdge;

		/// <summary>
		/// How far below the section's lowest point the water lies.
		/// </summary>
		public float waterDepth;
		public bool hideSkyBox;
		/// <summary>
		/// Curves are mirrored left to right.
		/// </summary>
		public bool flipped;

		/// <summary>
		/// The pickup (usually a pickup group) placed at the section's "pickup" points; 0 for none.
		/// </summary>
		public int pickupId;

		public RequirementGroup requirements;

		private PickupDescription _pickupDescription;

		public override void InitializeFromXml(XElement element)
		{
			base.InitializeFromXml(element);

			theme = ParseStringXmlAttribute(element, "theme", null);
			themeStart = ParseBoolXmlAttribute(element, "themeStart", false);
			themeEnd = ParseBoolXmlAttribute(element, "themeEnd", false);

			string mode = ParseStringXmlAttribute(element, "mode", null);
			trackSectionMode = mode != null ? (TrackSectionMode)Enum.Parse(typeof(TrackSectionMode), mode, true) : TrackSectionMode.Normal;
			modeStart = ParseBoolXmlAttribute(element, "modeStart", false);
			modeEnd = ParseBoolXmlAttribute(element, "modeEnd", false);

			startHeightType = ParseIntXmlAttribute(element, "startHeightType", 0);
			endHeightType = ParseIntXmlAttribute(element, "endHeightType", 0);
			startWidthType = ParseIntXmlAttribute(element, "startWidthType", 0);
			endWidthType = ParseIntXmlAttribute(element, "endWidthType", 0);

			hasStartEdge = ParseBoolXmlAttribute(element, "hasStartEdge", false);
			hasEndEdge = ParseBoolXmlAttribute(element, "hasEndEdge", false);

			waterDepth = ParseFloatXmlAttribute(element, "waterDepth", 5f);
			hideSkyBox = ParseBoolXmlAttribute(element, "hideSkyBox", false);
			flipped = ParseBoolXmlAttribute(element, "flipped", false);

			pickupId = ParseIntXmlAttribute(element, "pickupId", 0);

			requirements = ParseRequirementGroupFromChildXmlElement(element, "requirements");
			if (requirements == null) {
				requirements = new RequirementGroup();
			}

			// A section that starts a theme or a mode follows one without.
			requirements.AddRequirement(new MatchLastTrackSectionThemeRequirement(themeStart ? null : theme));
			requirements.AddRequirement(new MatchLastTrackSectionModeRequirement(modeStart ? TrackSectionMode.Normal : trackSectionMode));
			requirements.AddRequirement(new HasHeightTypeInLastSectionRequirement(startHeightType));
			requirements.AddRequirement(new HasWidthTypeInLastSectionRequirement(startWidthType));

			if (ParseBoolXmlAttribute(element, "notSameAsLastSection", false)) {
				requirements.AddRequirement(new NotSameAsLastSectionRequirement(this));
			}
		}

		/// <summary>
		/// Null when the section has no pickup id, or no description has it.
		/// </summary>
		public PickupDescription pickupDescription {
			get {
				if (pickupId != 0 && _pickupDescription == null) {
					_pickupDescription = DescriptionDatabase.FindDescription<PickupDescription>(pickupId);
				}
				return _pickupDescription;
			}
		}

		public abstract TrackSection CreateTrackSection();

		/// <summary>
		/// The names of the prefabs the section is built from, so they can be loaded ahead.
		/// </summary>
		public virtual string[] GetGameObjectPrefabNames()
		{
			return null;
		}
	}
}
