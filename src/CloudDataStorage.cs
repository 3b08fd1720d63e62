using UnityEngine;

/// <summary>
/// A storage kept in a cloud service on top of a local storage. Every file is read from and
/// written to the local storage at once; on Flush the bytes written last are pushed to the cloud
/// when it is available. A subclass talks to its cloud service and reports back through
/// OnCloudDataReady and OnCloudDataFailed.
/// </summary>
public abstract class CloudDataStorage : DataStorage
{
	protected DataStorage localDataStorage;

	/// <summary>
	/// Filled by ReadCloudData once the cloud data has been pulled.
	/// </summary>
	protected CloudData savedDataCloud;

	/// <summary>
	/// The bytes written last and not yet pushed, or null.
	/// </summary>
	private byte[] unpushedBytes;

	public CloudDataStorage(DataStorage localDataStorage)
	{
		this.localDataStorage = localDataStorage;
	}

	public abstract bool IsCloudAvailable();

	/// <summary>
	/// Starts loading the cloud data; the subclass calls OnCloudDataReady or OnCloudDataFailed
	/// when it is done.
	/// </summary>
	public abstract void PullFromCloud();

	protected abstract void PushToCloud(byte[] bytes);

	/// <summary>
	/// Turns the pulled data into savedDataCloud.
	/// </summary>
	protected abstract void ReadCloudData();

	public override void WriteAllBytes(string name, byte[] bytes)
	{
		localDataStorage.WriteAllBytes(name, bytes);
		unpushedBytes = bytes;
	}

	public override void WriteAllLines(string name, string[] lines)
	{
		localDataStorage.WriteAllLines(name, lines);
	}

	public override string[] ReadAllLines(string name)
	{
		return localDataStorage.ReadAllLines(name);
	}

	public override byte[] ReadAllBytes(string name)
	{
		return localDataStorage.ReadAllBytes(name);
	}

	public override void Delete(string name)
	{
		localDataStorage.Delete(name);
	}

	/// <summary>
	/// While the cloud is unavailable the bytes stay unpushed for a later Flush.
	/// </summary>
	public override void Flush()
	{
		localDataStorage.Flush();
		if (unpushedBytes != null && IsCloudAvailable())
		{
			PushToCloud(unpushedBytes);
			unpushedBytes = null;
		}
	}

	/// <summary>
	/// Tells this device's data apart from other devices' in the cloud.
	/// </summary>
	protected string GetDeviceKey()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	protected void OnCloudDataReady()
	{
		ReadCloudData();
	}

	protected void OnCloudDataFailed()
	{
		Debug.Log("Cloud data could not be loaded; the local data is used.");
	}
}
