using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

/*  Static class containing all of the game's Descriptions, which can be loaded from Xml.  */
public class DescriptionDatabase {
	/// <summary>
	/// Keyed by Description.id, so ids must be unique across every loaded XML file.
	/// </summary>
	private static Dictionary<int, Description> descriptions = new Dictionary<int, Description>();

	public delegate bool MatchDescription<T>(T description);

	/*  Parses a new Description.  */
	public static void LoadXml(string xmlText) {
		try {
            XDocument xmlDocument = XDocument.Parse(xmlText);
			DescriptionGroup descriptionGroup = new DescriptionGroup();
			descriptionGroup.InitializeFromXml(xmlDocument.Root);
		} catch (System.Exception e) {
			Debug.Log(xmlText + e);
			throw;
		}
	}
	
	/// <summary>
	/// A duplicate id is logged and skipped, keeping the description registered first.
	/// </summary>
	public static void RegisterDescription(Description description) {
		try {
			descriptions.Add(description.id, description);
		} catch (System.Exception e) {
			Debug.Log(e.ToString() + description.id);

		}
	}

	public static void RegisterDescriptions(Description[] descriptions) {
		foreach (Description description in descriptions) {
			RegisterDescription(description);
		}
	}

	/*  Returns a Description by its id.  */
	public static Description FindDescription(int id) {
		Description description;
		
		if (descriptions.TryGetValue(id, out description)) {
			return description;
		}
		return null;
	}
	
	/*  Returns a Description by its id converted to the given type.  */
	public static T FindDescription<T>(int id) where T : Description {
		return FindDescription(id) as T;
	}
	
	/*  Returns the first Description of the given type.  */
	public static T FindDescription<T>() where T : Description {
		foreach (KeyValuePair<int, Description> pair in descriptions) {
			T description = pair.Value as T;
			if (description != null) {
				return description;
			}
		}
		return null;
	}

	/*  Returns Descriptions of the given type.  */
	public static List<T> FindDescriptions<T>() where T : Description {
        List<T> descriptionList = new List<T>();
		foreach (KeyValuePair<int, Description> pair in descriptions) {
			T description = pair.Value as T;
			if (description != null) {
				descriptionList.Add(description);
			}
		}
		return descriptionList;
    }

	/*  Returns Descriptions of the given type that match the given condition.  */
	public static List<T> FindDescriptions<T>(MatchDescription<T> matchDescription) where T : Description {
        List<T> descriptionList = new List<T>();
		foreach (KeyValuePair<int, Description> pair in descriptions) {
			T description = pair.Value as T;
			if (description != null && matchDescription(description)) {
				descriptionList.Add(description);
			}
		}
		return descriptionList;
    }
	
	/*  Removes the Description with the given id.  */
	public static bool RemoveDescription(int id) {
		return descriptions.Remove(id);
	}
	
	/// <summary>
	/// Previously loaded descriptions stay registered until this is called.
	/// </summary>
	public static void Clear() {
		descriptions.Clear();
	}
}
