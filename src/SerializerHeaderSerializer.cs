/// <summary>
/// Headers record which version the following serialized data uses. Version 1 writes nothing and,
/// on read, assumes the global current version, while version 3 stores the version as one Int32.
/// </summary>
public abstract class SerializerHeaderSerializer : Serializer
{
  public int containedSerializerVersion;
}

public class SerializerHeaderSerializer1 : SerializerHeaderSerializer         
{
  public SerializerHeaderSerializer1()
  {
  }

  public override void Read(UtilBinaryReader reader)
  {
    containedSerializerVersion = GlobalSerializerVersionMapper.currentVersion;
  }

  public override void Write(UtilBinaryWriter writer)
  {
  }
}

public class SerializerHeaderSerializer3 : SerializerHeaderSerializer
{
  public SerializerHeaderSerializer3()
  {
  }

  public override void Read(UtilBinaryReader reader)
  {
    containedSerializerVersion = reader.ReadInt32();
  }

  public override void Write(UtilBinaryWriter writer)
  {
    // Must mirror Read: one Int32 and nothing else.
    writer.Write(containedSerializerVersion);
  }
}
