using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Typed settings by key (bool, int, float, DateTime), kept in memory and stored in a DataStorage
/// as the lines of the file "prefs", one value a line: type, key and value split by tabs.
/// Reading a key with another type than it was set with is an error.
/// </summary>
public static class Prefs
{
	private const string PREFS_FILE_NAME = "prefs";

	private static Dictionary<string, object> values = new Dictionary<string, object>();

	public static bool HasKey(string key)
	{
		return values.ContainsKey(key);
	}

	public static void SetValue(string key, bool value)
	{
		values[key] = value;
	}

	public static void SetValue(string key, int value)
	{
		values[key] = value;
	}

	public static void SetValue(string key, float value)
	{
		values[key] = value;
	}

	public static void SetValue(string key, DateTime value)
	{
		values[key] = value;
	}

	public static bool GetBool(string key)
	{
		return GetBool(key, false);
	}

	public static bool GetBool(string key, bool defaultValue)
	{
		return (bool)GetValue(key, defaultValue);
	}

	public static int GetInt(string key, int defaultValue)
	{
		return (int)GetValue(key, defaultValue);
	}

	public static float GetFloat(string key, float defaultValue)
	{
		return (float)GetValue(key, defaultValue);
	}

	/// <summary>
	/// A key never set reads as new DateTime() (year 1).
	/// </summary>
	public static DateTime GetDateTime(string key)
	{
		return GetDateTime(key, new DateTime());
	}

	public static DateTime GetDateTime(string key, DateTime defaultValue)
	{
		return (DateTime)GetValue(key, defaultValue);
	}

	/// <summary>
	/// Forgets every value in memory; the stored file stays.
	/// </summary>
	public static void Reset()
	{
		values.Clear();
	}

	/// <summary>
	/// Adds the stored values to those in memory, replacing values of the same key. Nothing
	/// stored yet leaves the memory as it is.
	/// </summary>
	public static void Load(DataStorage dataStorage)
	{
		string[] lines = dataStorage.ReadAllLines(PREFS_FILE_NAME);
		if (lines == null)
		{
			return;
		}

		foreach (string line in lines)
		{
			string[] parts = line.Split('\t');
			if (parts.Length == 3)
			{
				values[parts[1]] = ParseValue(parts[0], parts[2]);
			}
		}
	}

	/// <summary>
	/// Stores every value in memory, replacing what was stored.
	/// </summary>
	public static void Flush(DataStorage dataStorage)
	{
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, object> pair in values)
		{
			lines.Add(GetTypeName(pair.Value) + "\t" + pair.Key + "\t" + FormatValue(pair.Value));
		}
		dataStorage.WriteAllLines(PREFS_FILE_NAME, lines.ToArray());
	}

	/// <summary>
	/// Deletes the stored file; the values in memory stay until Reset.
	/// </summary>
	public static void DeleteFromStorage(DataStorage dataStorage)
	{
		dataStorage.Delete(PREFS_FILE_NAME);
	}

	private static object GetValue(string key, object defaultValue)
	{
		object value;
		if (values.TryGetValue(key, out value))
		{
			return value;
		}
		return defaultValue;
	}

	private static string GetTypeName(object value)
	{
		if (value is bool)
		{
			return "bool";
		}
		if (value is int)
		{
			return "int";
		}
		if (value is float)
		{
			return "float";
		}
		return "DateTime";
	}

	/// <summary>
	/// A DateTime is stored as DateTime.ToBinary, which keeps whether it is local or UTC time.
	/// </summary>
	private static string FormatValue(object value)
	{
		if (value is DateTime)
		{
			return ((DateTime)value).ToBinary().ToString(CultureInfo.InvariantCulture);
		}
		if (value is float)
		{
			return ((float)value).ToString("R", CultureInfo.InvariantCulture);
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	private static object ParseValue(string typeName, string text)
	{
		switch (typeName)
		{
			case "bool":
				return bool.Parse(text);
			case "int":
				return int.Parse(text, CultureInfo.InvariantCulture);
			case "float":
				return float.Parse(text, CultureInfo.InvariantCulture);
			default:
				return DateTime.FromBinary(long.Parse(text, CultureInfo.InvariantCulture));
		}
	}
}
