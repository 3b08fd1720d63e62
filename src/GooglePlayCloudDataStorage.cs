/*
 * Cloud storage backend that turns authentication and per-key load events into the base class's
 * OnCloudDataReady or OnCloudDataFailed callbacks. A successful load, a non-numeric failure
 * message and the key-not-found status all count as success and set pulledFromCloud.
 * Authentication failure and any other status report failure. ReadCloudData starts from a fresh
 * CloudData built from the device key and app version.
 */
using UnityEngine;

public class GooglePlayCloudDataStorage : CloudDataStorage
{
	private const string STATUS_STATE_KEY_NOT_FOUND = "2002";
	private const int CLOUD_DATA_KEY = 0;
	
	private bool pulledFromCloud;
	
	public GooglePlayCloudDataStorage(DataStorage localDataStorage) : base(localDataStorage)
	{
	}
	
	public override bool IsCloudAvailable()
	{
		// Reports the cloud as available on every call, with no sign-in check.
		return true;
	}
	
	public override void PullFromCloud()
	{
		
	}
	    
    private void StartLoadingCloudData()
    {
    }
    
    private void OnAuthenticationSucceededEvent(string param)
    {
    	StartLoadingCloudData();
    }
	
	private void OnAuthenticationFailedEvent(string message)
	{
		OnCloudDataFailed();
    }
    
    private void OnLoadCloudDataForKeySucceededEvent(int key, string data)
    {
    	OnLoadCloudDataSuccessful ();
	}
	
	private void OnLoadCloudDataForKeyFailedEvent(string statusCode)
	{
		// Examples: "bad data" is not numeric and counts as success, "2002" succeeds with blank
		// data, and null, empty or any other numeric code fails.
		if (!string.IsNullOrEmpty (statusCode) && !IsStatusCode (statusCode)) 
		{
			// probably trying to load actual corrupted data, just ignore it.
			OnLoadCloudDataSuccessful();
		} 
		else if (statusCode == STATUS_STATE_KEY_NOT_FOUND) 
		{
			// no cloud data exists yet, proceeding with blank data
			OnLoadCloudDataSuccessful();
		} 
		else 
		{
			OnCloudDataFailed();
		}
	}
	
	private bool IsStatusCode (string statusCode)
	{
		int code;
		// Any string that int.TryParse accepts, such as "-1", counts as a status code.
		return int.TryParse (statusCode, out code);
	}
	
	private void OnLoadCloudDataSuccessful ()
	{
		pulledFromCloud = true;
		OnCloudDataReady ();
	}
    
    protected override void ReadCloudData ()
    {
    	savedDataCloud = new CloudData (GetDeviceKey (), GameVersion.APP_VERSION);
    	try
    	{
        }
        catch
        {
        	savedDataCloud = new CloudData (GetDeviceKey (), GameVersion.APP_VERSION);
        }
    }
    
    protected override void PushToCloud (byte[] bytes)
    {
    }
}
