/*
 * Factory hook for the platform data storage: the default delegates to DataStorage, and subclasses
 * may override it.
 */
using UnityEngine;

public class DataStorageComponent : MonoBehaviour 
{
	public virtual DataStorage CreatePlatformSpecificDataStorage(DataStorage localDataStorage)
	{
	    return DataStorage.CreateDefaultPlatformSpecificDataStorage(localDataStorage);
	}
}
