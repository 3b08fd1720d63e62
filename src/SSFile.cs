using System.IO;

/// <summary>
/// Whole-file reads and writes; text is UTF-8.
/// </summary>
public static class SSFile
{
	public static string[] ReadAllLines(string path)
	{
		return File.ReadAllLines(path);
	}

	public static void WriteAllLines(string path, string[] lines)
	{
		File.WriteAllLines(path, lines);
	}

	public static void WriteAllBytes(string path, byte[] bytes)
	{
		File.WriteAllBytes(path, bytes);
	}
}
