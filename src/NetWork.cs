/*
 * Downloads configuration files with WWW and saves them under a downloads folder. Update waits for
 * AlvaraHelper.getPackageState, then fetches the version text, whose trimmed contents become the
 * static version; LoadIapsFiles then fetches each of three xml files unless it was saved this
 * session or a saved copy already carries that version. A 404 on the version file also starts
 * LoadIapsFiles, while downloadversion is still false. The common package type adds a "COMMON"
 * prefix to every file name, and all flags are static.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class NetWork : MonoBehaviour
{
	private string URL = "https://static.example:4001/public/static/";
	public float maxloadtime=3f;
	private static NetWork network;
    
	private static bool downloadIaps = false;
	private static bool downloadMerchandisingslots =false;
	private static bool downloadAppScore =false;
	private static bool downloadversion =false;
	private static bool iapsVersion_state = false;
	
	void Start(){
		network = this;
	}
	
	void OnEnable()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			return;
		}
		Debug.Log ("StartDownloadThread_3"+URL);
	}
	
	static string version="0" ;
	
	void LoadIapsFiles()
	{
		if(!downloadIaps&&needDownLoad("iaps.xml"))
		{
			StartCoroutine(DownloadThread("iaps.xml"));
		}
		if(!downloadMerchandisingslots&&needDownLoad("merchandisingslots.xml"))
		{
			StartCoroutine(DownloadThread("merchandisingslots.xml"));
		}
		if(!downloadAppScore&&needDownLoad("appScore.xml"))
		{
			StartCoroutine(DownloadThread("appScore.xml"));
		}
	}
	
	void Update(){
		if (AlvaraHelper.getPackageState) {
			AlvaraHelper.getPackageState = false;
			StartCoroutine(DownloadThread("iapsVersion.txt"));
		}
	}
	
	/// <summary>
	/// Responses that take longer than maxloadtime seconds, 3 by default, are dropped without being
	/// written.
	/// </summary>
	IEnumerator DownloadThread(string fileName)
	{
		if (AlvaraHelper.packageType == AlvaraConstants.PACKAGETYPE_COMMON) {
			fileName = "COMMON" + fileName;
		}
		string folderPath = AlvaraHelper.getFilePath ("Resources/downloads/");
		string	filePath = folderPath + fileName;
		float oldTime = Time.time;
		WWW www = new WWW (URL + fileName);
		yield return www; 
		float curTime = Time.time;
		if (curTime - oldTime < maxloadtime)
		{
			if (!System.IO.Directory.Exists(folderPath))
			{
				System.IO.Directory.CreateDirectory(folderPath);
				Debug.Log( "CompleteWrite folder: " + folderPath);
			}
			if (www.error != null)
			{
				if(www.error.Contains("404")&&!downloadversion)
				{
					if (fileName == "iapsVersion.txt"||fileName == "iapsVersion_IOS.txt"||fileName == "COMMONiapsVersion.txt") 
					{
						downloadversion=true;
						LoadIapsFiles ();
					}
				}
				
				Debug.Log( "readandwrite error: " + www.error + filePath );
			}
			else
			{
				
				// The version file is not saved to disk; its text only sets version for
				// needDownLoad.
				if (fileName == "iapsVersion.txt"||fileName == "iapsVersion_IOS.txt"||fileName == "COMMONiapsVersion.txt") 
				{
					downloadversion=true;
					version=www.text.Trim ();
					LoadIapsFiles ();
				}
				else
				readandwrite(www.bytes,filePath,fileName);
			}
		}
	}

	/// <summary>
	/// FileMode.Create overwrites an existing copy. Only a successful write sets the matching flag,
	/// which stops LoadIapsFiles from fetching that file again this session.
	/// </summary>
	void readandwrite(byte[] bytes, string filePath,string filename)
	{
		try
		{
			
			System.IO.FileStream fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create);
			UtilBinaryWriter binWriter = new UtilBinaryWriter(fileStream);
			
			binWriter.Write(bytes);
			
			binWriter.Flush();
			binWriter.Close();
			fileStream.Close();
			if (filename == "merchandisingslots.xml" || filename == "merchandisingslots_IOS.xml") 
			{
				downloadMerchandisingslots = true;
			}
			else if (filename == "appScore.xml" || filename == "appScore_IOS.xml") 
			{
				downloadAppScore = true;
			}
			else if (filename == "iaps.xml" || filename == "iaps_IOS.xml") 
			{
				downloadIaps = true;
			}
		}
		catch (Exception ex)
		{
			Debug.Log( "CompleteWrite error: " +ex + filePath);
		}
		
		Debug.Log( "CompleteWrite: " + filePath);
	}
	/// <summary>
	/// A saved file counts as current when it has at least three '#'-separated fields and the
	/// second equals version: "a#3#b" with version "3" skips the download, while "a#3" is
	/// downloaded again.
	/// </summary>
	bool needDownLoad(string fileName)
	{
		
		if (AlvaraHelper.packageType == AlvaraConstants.PACKAGETYPE_COMMON) {
			fileName = "COMMON" + fileName;
		}
		string folderPath = AlvaraHelper.getFilePath ("Resources/downloads/");
		string savedText = string.Empty;
		string fullPath = folderPath + fileName;
		if (System.IO.File.Exists (fullPath)) {
			savedText = System.IO.File.ReadAllText(fullPath);
			
			string[] parts = savedText.Split(new char[] { '#' });
			if (parts.Length > 2 && parts [1] == version) {
				return false;
			}
			
		}
		return true;
	}
}
