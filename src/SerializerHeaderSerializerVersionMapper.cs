/// <summary>
/// Maps header versions 1 and 2 to the write-nothing header, and version 3 to the Int32 one.
/// </summary>
public class SerializerHeaderSerializerVersionMapper : GlobalSerializerVersionMapper
{
  public SerializerHeaderSerializerVersionMapper()
  {
    RegisterSerializer(typeof(SerializerHeaderSerializer1), 1);
    RegisterSerializer(typeof(SerializerHeaderSerializer1), 2);
    RegisterSerializer(typeof(SerializerHeaderSerializer3), 3);
  }
}
