/// <summary>
/// Maps version numbers to serializer classes and creates a fresh serializer, stamped with its
/// version, on request. latestVersion is the highest version registered, or 0 before any
/// registration. Registering the same version twice throws from Dictionary.Add, and an unknown
/// version yields null.
/// </summary>
public class SerializerVersionMapper
{
	private System.Collections.Generic.Dictionary<int, System.Type> serializerTypes = new System.Collections.Generic.Dictionary<int, System.Type>();

	public int latestVersion { get; private set; }

	public void RegisterSerializer(System.Type serializerType, int version)
	{
		serializerTypes.Add(version, serializerType);
		if (version > latestVersion)
		{
			latestVersion = version;
		}
	}

	public Serializer CreateSerializer(int version)
	{
		System.Type serializerType;
		if (serializerTypes.TryGetValue(version, out serializerType))
		{
			Serializer serializer = System.Activator.CreateInstance(serializerType) as Serializer;
			serializer.version = version;
			return serializer;
		}
		return null;
	}

	public Serializer CreateLatestSerializer()
	{
		return CreateSerializer(latestVersion);
	}
}
