/// <summary>
/// Reads and writes versioned binary records. A header from the header serializer carries the
/// body's version, and the body follows, handled by the serializer class that mapper T registers
/// for that version. Writing always uses the mapper's latest version, while reading takes the
/// version from the header, so older records go through their own serializer. The copy delegates
/// move data between the caller's object and the serializer: copyToSerializer runs before Write,
/// and copyFromSerializer runs after Read.
/// </summary>
public class SerializerUtils
{
	private static SerializerHeaderSerializerVersionMapper _headerSerializerVersionMapper;

	public static SerializerHeaderSerializerVersionMapper headerSerializerVersionMapper
	{
		get
		{
			// Fetched from the shared database on first use and cached for every later header.
			if (_headerSerializerVersionMapper == null)
			{
				_headerSerializerVersionMapper = SerializerVersionMapperDatabase.GetVersionMapper<SerializerHeaderSerializerVersionMapper>();
			}
			return _headerSerializerVersionMapper;
		}
	}

	public static void WriteSerializer<T>(UtilBinaryWriter writer, System.Action<Serializer> copyToSerializer) where T : SerializerVersionMapper
	{
		SerializerVersionMapper versionMapper = SerializerVersionMapperDatabase.GetVersionMapper<T>();
		// The header goes before the body; ReadSerializer expects exactly this order.
		WriteSerializerVersion(writer, versionMapper.latestVersion);
		WriteSerializerNoHeader<T>(writer, versionMapper.latestVersion, copyToSerializer);
	}

	public static void WriteSerializerNoHeader<T>(UtilBinaryWriter writer, int serializerVersion, System.Action<Serializer> copyToSerializer) where T : SerializerVersionMapper
	{
		Serializer serializer = CreateSerializer<T>(serializerVersion);
		copyToSerializer(serializer);
		serializer.Write(writer);
	}

	public static void ReadSerializer<T>(UtilBinaryReader reader, System.Action<Serializer> copyFromSerializer) where T : SerializerVersionMapper
	{
		int serializerVersion = ReadSerializerVersion(reader);
		ReadSerializerNoHeader<T>(reader, serializerVersion, copyFromSerializer);
	}

	public static void ReadSerializerNoHeader<T>(UtilBinaryReader reader, int serializerVersion, System.Action<Serializer> copyFromSerializer) where T : SerializerVersionMapper
	{
		// An unregistered version gives a null serializer, and calling Read on it throws
		// NullReferenceException.
		Serializer serializer = CreateSerializer<T>(serializerVersion);
		serializer.Read(reader);
		copyFromSerializer(serializer);
	}

	private static Serializer CreateSerializer<T>(int serializerVersion) where T : SerializerVersionMapper
	{
		SerializerVersionMapper versionMapper = SerializerVersionMapperDatabase.GetVersionMapper<T>();
		return versionMapper.CreateSerializer(serializerVersion);
	}

	public static void WriteDummySerializerHeader(UtilBinaryWriter writer)
	{
		// Writes a header for version 1 with no body serializer, so records written directly with
		// the writer keep the same leading header.
		WriteSerializerVersion(writer, 1);
	}

	public static void ReadDummySerializerHeader(UtilBinaryReader reader)
	{
		// Only advances the reader past the header; the stored version is discarded.
		ReadSerializerVersion(reader);
	}

	private static void WriteSerializerVersion(UtilBinaryWriter writer, int version)
	{
		SerializerHeaderSerializer headerSerializer = headerSerializerVersionMapper.CreateGlobalSerializer() as SerializerHeaderSerializer;
		headerSerializer.containedSerializerVersion = version;
		headerSerializer.Write(writer);
	}

	private static int ReadSerializerVersion(UtilBinaryReader reader)
	{
		SerializerHeaderSerializer headerSerializer = headerSerializerVersionMapper.CreateGlobalSerializer() as SerializerHeaderSerializer;
		headerSerializer.Read(reader);
		return headerSerializer.containedSerializerVersion;
	}
}
