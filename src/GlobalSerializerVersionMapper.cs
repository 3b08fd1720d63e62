/// <summary>
/// Creates a serializer for the static currentVersion, which every instance shares, through the
/// inherited CreateSerializer.
/// </summary>
public class GlobalSerializerVersionMapper : SerializerVersionMapper
{
  public static int currentVersion;

  public GlobalSerializerVersionMapper()
  {

  }

  public Serializer CreateGlobalSerializer()
  {
    return CreateSerializer(currentVersion);
  }
}
