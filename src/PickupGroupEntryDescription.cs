/*
 * Entry in a pickup group: a referenced pickup id, a base weight, and optional requirements that
 * decide whether the entry is eligible in a level.
 */
using System.Xml.Linq;
using Requirements;

public class PickupGroupEntryDescription : Description
{
	public int pickupId;
	public float weight { get; private set; }

	float baseWeight;
	public PickupDescription _pickupDescription;
	public RequirementGroup requirements;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);

		pickupId = Description.ParseIntXmlAttribute(element, "pickupId", 0);
		baseWeight = Description.ParseFloatXmlAttribute(element, "baseWeight", 0f);
		requirements = Description.ParseRequirementGroupFromChildXmlElement(element, "requirements");

		// Until RefreshWeight runs, the weight is the base weight, requirements or not.
		weight = baseWeight;
	}

	public PickupDescription pickupDescription
	{
		get
		{
			// Looked up lazily and cached; a lookup that finds nothing leaves null, so it is tried
			// again on the next access. An id of 0 never looks anything up.
			if (pickupId != 0 && _pickupDescription == null)
			{
				_pickupDescription = DescriptionDatabase.FindDescription<PickupDescription>(pickupId);
			}
			return _pickupDescription;
		}
	}

	public void RefreshWeight(LevelContext levelContext)
	{
		PickupGroupDescription pickupGroupDescription = pickupDescription as PickupGroupDescription;
		if (pickupGroupDescription != null)
		{
			// The nested group is refreshed first so CalculateWeight sees its new weights when it
			// checks for an all-zero group.
			pickupGroupDescription.RefreshWeight(levelContext);
		}
		weight = CalculateWeight(levelContext);
	}

	float CalculateWeight(LevelContext levelContext)
	{
		// If all nested pickups are zero we will treat the pickup as zero.
		PickupGroupDescription pickupGroupDescription = pickupDescription as PickupGroupDescription;
		if (pickupGroupDescription != null && pickupGroupDescription.AreAllEntriesZeroWeight())
		{
			return 0;
		}

		// If no requirements or all requirements are met return the base weight, otherwise 0.
		if (requirements == null || requirements.IsSatisfied(levelContext))
		{
			// Example: base weight 5 gives 5 when requirements are met or absent, and 0 when they
			// are unmet.
			return baseWeight;
		}
		return 0;
	}
}
