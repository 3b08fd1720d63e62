/// <summary>
/// Versioned base whose subclasses each read and write one binary format.
/// </summary>
public abstract class Serializer
{
  public int version;

  public abstract void Read(UtilBinaryReader reader);

  public abstract void Write(UtilBinaryWriter writer);
}
