using System.IO;

/// <summary>
/// Reads the binary save format. Its layout is that of BinaryReader (little-endian numbers,
/// length-prefixed UTF-8 strings), so it reads what UtilBinaryWriter writes.
/// </summary>
public class UtilBinaryReader : BinaryReader
{
	public UtilBinaryReader(Stream input) : base(input)
	{
	}
}
