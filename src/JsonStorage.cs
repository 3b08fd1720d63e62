/*
 * Stores JSONNode objects in PlayerPrefs under the prefix plus the node's type name, so prefix
 * "save_" and type Settings give the key "save_Settings".
 */
using UnityEngine;

public class JsonStorage 
{
	string prefix;
	
	public JsonStorage(string prefix) 
	{
		this.prefix = prefix;
	}
	
	public bool Has<T>()
	{
		string name = prefix + typeof(T).Name;
		return PlayerPrefs.HasKey(name);
	}

	public void Store(JSONNode node) 
	{
		// Store keys by the runtime type, while Retrieve, Has and Clear key by T, so a subclass
		// instance is found only when asked for as that subclass.
		string name = prefix + node.GetType().Name;
		string output = node.ToJSONString(0);
		PlayerPrefs.SetString (name, output);
	}
	
	public T Retrieve<T>() where T : JSONNode, new()
	{
		if (!this.Has<T>()) 
		{
			// A missing key yields null rather than an empty node.
			return null;
		}
		
		string name = prefix + typeof(T).Name;
		string input = PlayerPrefs.GetString (name);
		T node = new T();
		node.Initialize (input);
		return node;
	}
	
	public void Clear<T>()
	{
		string name = prefix + typeof(T).Name;
		PlayerPrefs.DeleteKey(name);
	}
}
