/*
 * Defines an item that remembers recently claimed codes, holding at most the maxStored count read
 * from its XML description. AddCode appends a code and drops the oldest when over the cap,
 * IsCodeClaimed checks membership, and save data is a header, a count and the strings.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Linq;

public class SingleUseCodesDescription : ItemDescription
{
	public int maxStored;
	
	public override void InitializeFromXml(XElement element)
	{
		base.InitializeFromXml(element);
		
		maxStored = ParseIntXmlAttribute(element, "maxStored", 0);
	}
	
	public override Item.BaseItem CreateItem()
	{
		return new SingleUseCodesItem(this);
	}
}

public class SingleUseCodesItem : Item.BaseItem
{
	List<string> claimedCodes;
	
	public SingleUseCodesItem(SingleUseCodesDescription description) : base(description)
	{
		claimedCodes = new List<string>();
	}
	
	// Description may be updated at any time, please make sure
	// you call this getter instead of storing the reference.
	public SingleUseCodesDescription singleUseCodesDescription
	{
		get
		{
			return description as SingleUseCodesDescription;
		}
	}
	
	public void AddCode(string code)
	{
		claimedCodes.Add(code);
		
		// Only one entry is dropped per call. With maxStored 3, adding a, b, c, d leaves b, c, d.
		// With maxStored 0 each new code is removed at once. After maxStored is lowered, the list
		// shrinks by only one per add.
		if(claimedCodes.Count > singleUseCodesDescription.maxStored)
		{
			claimedCodes.RemoveAt(0);
		}
	}
	
	public bool IsCodeClaimed(string code)
	{
		return claimedCodes.Contains(code);
	}
	
	protected override void WriteSaveDataImpl(UtilBinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);
		
		writer.Write(claimedCodes.Count);
		foreach(string code in claimedCodes)
		{
			writer.Write(code);
		}
	}
	
	protected override void ReadSaveDataImpl(UtilBinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);
		
		// Claimed Codes
		int numClaimedCodes = reader.ReadInt32();
		for(int i = 0; i < numClaimedCodes; i++)
		{
			// Loaded codes are appended to the list the constructor created, and the maxStored cap
			// is not applied on load.
			claimedCodes.Add(reader.ReadString());
		}
	}
}
