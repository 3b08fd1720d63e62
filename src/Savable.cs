/// <summary>
/// Something that writes its state into the binary save and reads it back. ReadSaveData must read
/// the same fields in the same order and width as WriteSaveData writes them.
/// </summary>
public interface Savable
{
	void WriteSaveData(UtilBinaryWriter writer);
	void ReadSaveData(UtilBinaryReader reader);
}
