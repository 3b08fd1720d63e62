using System.IO;

/// <summary>
/// Writes the binary save format. Its layout is that of BinaryWriter (little-endian numbers,
/// length-prefixed UTF-8 strings), which UtilBinaryReader reads back.
/// </summary>
public class UtilBinaryWriter : BinaryWriter
{
	public UtilBinaryWriter(Stream output) : base(output)
	{
	}
}
