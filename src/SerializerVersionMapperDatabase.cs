/// <summary>
/// Process-wide cache of version mappers keyed by mapper type. The first request creates the mapper
/// with its parameterless constructor and stores it, and later requests return that same instance,
/// so registrations made on it persist.
/// </summary>
public class SerializerVersionMapperDatabase
{
	private static System.Collections.Generic.Dictionary<System.Type, SerializerVersionMapper> versionMappers = new System.Collections.Generic.Dictionary<System.Type, SerializerVersionMapper>();

	public static SerializerVersionMapper GetVersionMapper(System.Type serializerVersionMapperType)
	{
		SerializerVersionMapper versionMapper;
		if (!versionMappers.TryGetValue(serializerVersionMapperType, out versionMapper))
		{
			versionMapper = System.Activator.CreateInstance(serializerVersionMapperType) as SerializerVersionMapper;
			versionMappers.Add(serializerVersionMapperType, versionMapper);
		}
		return versionMapper;
	}

	public static T GetVersionMapper<T>() where T : SerializerVersionMapper
	{
		return GetVersionMapper(typeof(T)) as T;
	}
}
