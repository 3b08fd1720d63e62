using UnityEngine;

/// <summary>
/// Named files of bytes or lines outside the game. Writes may be held back until Flush.
/// </summary>
public abstract class DataStorage
{
	public abstract void WriteAllBytes(string name, byte[] bytes);
	public abstract void WriteAllLines(string name, string[] lines);
	public abstract string[] ReadAllLines(string name);
	public abstract byte[] ReadAllBytes(string name);
	public abstract void Delete(string name);

	/// <summary>
	/// Hands on what was written since the last Flush; storages that write at once have nothing
	/// to do.
	/// </summary>
	public virtual void Flush()
	{
	}

	/// <summary>
	/// Files in the app's persistent data folder on this device.
	/// </summary>
	public static DataStorage CreateLocalDataStorage()
	{
		return new LocalDataStorage();
	}

	/// <summary>
	/// On Android the game data is also kept in the Google Play cloud, on top of the local
	/// storage; elsewhere it is the local storage itself.
	/// </summary>
	public static DataStorage CreateDefaultPlatformSpecificDataStorage(DataStorage localDataStorage)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			return new GooglePlayCloudDataStorage(localDataStorage);
		}
		return localDataStorage;
	}
}
