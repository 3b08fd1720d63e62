/*
 * Stat upgrade that raises a value by a percentage, where merged upgrades add their percentages
 * together.
 */
using Utils;
using System.Xml.Linq;
using System.ComponentModel;

public class PercentageStatUpgradeDescription : StatUpgradeDescription
{
	public float percentage;

	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		percentage = Description.ParseFloatXmlAttribute(element, "percentage", default(float));
	}

	public override string GetUpgradeText()
	{
		// Formatted with one decimal, so 12.5 becomes "12.5".
		LocalizationUtils.SetTempReplacementText("amount", percentage.ToString("F1"));
		return LocalizationUtils.Get("PlusPercentageAmount");
	}

	public override float ModifyValue(float value)
	{
		// Example: value 10 with 25 percent gives 10 + 2.5 = 12.5.
		return value + (value * (percentage / 100.0f));
	}

	public override void Merge(StatUpgradeDescription statUpgradeDescription)
	{
		Merge(statUpgradeDescription as PercentageStatUpgradeDescription);
	}

	/// <summary>
	/// Percentages add up rather than compound: 10 and 15 merge to 25. The argument must be this
	/// type or a subclass.
	/// </summary>
	public void Merge(PercentageStatUpgradeDescription percentageStatUpgradeDescription)
	{
		percentage += percentageStatUpgradeDescription.percentage;
	}
}
