using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;

/// <summary>
/// Base of the JSON models: a subclass declares public fields named like the JSON keys, and
/// Initialize fills them from a JSON object. Fields may be strings, numbers, bools, other
/// JSONNode models or arrays of these. Keys without a field are skipped, fields without a key
/// (or with null) keep their value. A number or bool is read into a string field as its text,
/// and a string holding a number into a number field.
/// </summary>
public abstract class JSONNode
{
	public void Initialize(string json)
	{
		using (JsonDocument document = JsonDocument.Parse(json))
		{
			ReadObject(this, document.RootElement);
		}
	}

	/// <summary>
	/// The public fields as a JSON object, one key a line, indented by tabs; depth is the
	/// indentation of the object itself (0 for a whole document).
	/// </summary>
	public string ToJSONString(int depth)
	{
		StringBuilder builder = new StringBuilder();
		WriteObject(this, depth, builder);
		return builder.ToString();
	}

	private static void ReadObject(JSONNode node, JsonElement element)
	{
		foreach (FieldInfo field in node.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			JsonElement value;
			if (element.TryGetProperty(field.Name, out value) && value.ValueKind != JsonValueKind.Null)
			{
				field.SetValue(node, ReadValue(field.FieldType, value));
			}
		}
	}

	private static object ReadValue(Type type, JsonElement value)
	{
		if (value.ValueKind == JsonValueKind.Null)
		{
			return null;
		}

		if (type.IsArray)
		{
			Type elementType = type.GetElementType();
			Array array = Array.CreateInstance(elementType, value.GetArrayLength());
			int i = 0;
			foreach (JsonElement item in value.EnumerateArray())
			{
				array.SetValue(ReadValue(elementType, item), i++);
			}
			return array;
		}

		if (typeof(JSONNode).IsAssignableFrom(type))
		{
			JSONNode child = (JSONNode)Activator.CreateInstance(type);
			ReadObject(child, value);
			return child;
		}

		string text;
		if (value.ValueKind == JsonValueKind.String)
		{
			text = value.GetString();
		}
		else
		{
			// Numbers keep their JSON text; true and false are "true" and "false".
			text = value.GetRawText();
		}

		if (type == typeof(string))
		{
			return text;
		}
		if (type == typeof(bool))
		{
			return bool.Parse(text);
		}
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	private static void WriteObject(JSONNode node, int depth, StringBuilder builder)
	{
		FieldInfo[] fields = node.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
		builder.Append('{');
		for (int i = 0; i < fields.Length; i++)
		{
			builder.Append(i == 0 ? "\n" : ",\n");
			builder.Append('\t', depth + 1);
			WriteString(fields[i].Name, builder);
			builder.Append(": ");
			WriteValue(fields[i].GetValue(node), depth + 1, builder);
		}
		if (fields.Length > 0)
		{
			builder.Append('\n');
			builder.Append('\t', depth);
		}
		builder.Append('}');
	}

	private static void WriteValue(object value, int depth, StringBuilder builder)
	{
		if (value == null)
		{
			builder.Append("null");
		}
		else if (value is string)
		{
			WriteString((string)value, builder);
		}
		else if (value is bool)
		{
			builder.Append((bool)value ? "true" : "false");
		}
		else if (value is JSONNode)
		{
			WriteObject((JSONNode)value, depth, builder);
		}
		else if (value is Array)
		{
			Array array = (Array)value;
			builder.Append('[');
			for (int i = 0; i < array.Length; i++)
			{
				builder.Append(i == 0 ? "\n" : ",\n");
				builder.Append('\t', depth + 1);
				WriteValue(array.GetValue(i), depth + 1, builder);
			}
			if (array.Length > 0)
			{
				builder.Append('\n');
				builder.Append('\t', depth);
			}
			builder.Append(']');
		}
		else
		{
			builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
		}
	}

	private static void WriteString(string text, StringBuilder builder)
	{
		builder.Append('"');
		foreach (char c in text)
		{
			switch (c)
			{
				case '"': builder.Append("\\\""); break;
				case '\\': builder.Append("\\\\"); break;
				case '\n': builder.Append("\\n"); break;
				case '\r': builder.Append("\\r"); break;
				case '\t': builder.Append("\\t"); break;
				default:
					if (c < ' ')
					{
						builder.Append("\\u").Append(((int)c).ToString("x4"));
					}
					else
					{
						builder.Append(c);
					}
					break;
			}
		}
		builder.Append('"');
	}
}
