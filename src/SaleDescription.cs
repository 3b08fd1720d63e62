/*
 * Describes a sale on one target description, active between optional start and end dates.
 */
using UnityEngine;
using System.Xml.Linq;

public class SaleDescription : Description
{
	public int targetDescriptionId;
	
	public System.DateTime startDate;
	
	public System.DateTime endDate;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		targetDescriptionId = ParseIntXmlAttribute(element, "targetId");
		
		// Missing dates default to the widest possible range, so a sale without dates is always
		// on.
		startDate = ParseDateXmlAttribute(element, "startDate", System.DateTime.MinValue);
		endDate = ParseDateXmlAttribute(element, "endDate", System.DateTime.MaxValue);
	}
	
	public bool IsOnSale(System.DateTime now)
	{
		// The start is inclusive and the end exclusive: a sale whose endDate is midnight is
		// already off at exactly midnight.
		return now >= this.startDate && now < this.endDate;
	}
}
