/*
 * In-memory DataStorage that keeps byte blobs in a dictionary keyed by name. Line writes and
 * deletes do nothing, and line reads are always empty.
 */
using System.Collections.Generic;

public class DebugDataStorage : DataStorage
{
	public Dictionary<string, byte[]> data = new Dictionary<string, byte[]>();
	
	public override void WriteAllBytes(string name, byte[] bytes)
	{
		data[name] = bytes;
	}
	
	public override void WriteAllLines(string name, string[] lines)
	{
		
	}
	
	public override string[] ReadAllLines(string name)
	{
		return new string[0];
	}

	public override byte[] ReadAllBytes(string name)
	{
		// A name that was never written yields an empty array, not null.
		if(data.ContainsKey(name))
		{	
			return data[name];
		}
		
		return new byte[0];
	}
	
	public override void Delete(string name)
	{
		
	}
}
