public static class GameConstants
{
	/// <summary>
	/// The version of the save format written now: the newest that the serializer mappers know
	/// (3, the first with a version header).
	/// </summary>
	public const int GLOBAL_SERIALIZER_VERSION = 3;
}
