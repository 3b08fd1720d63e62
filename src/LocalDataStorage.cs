/*
 * Saves and loads named byte blobs and text lines under Application.persistentDataPath. On Android
 * each write is also copied to a second path, and reads fall back to it when the primary file is
 * missing. A byte save is framed as a flag byte, an optional length-prefixed SHA-1 checksum of the
 * plain data, then the data passed through SimpleReversibleEncrypt. ReadAllBytes undoes these
 * steps and returns null on a checksum mismatch, a missing file or any exception.
 */
using System;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;

public class LocalDataStorage : DataStorage
{
	private const string kSaveSecretKey = "SAVE_SECRET_KEY_PLACEHOLDER";
	
	private byte[] ComputeSHA1(byte[] data)
	{
		SHA1 sha = new SHA1CryptoServiceProvider();
		return sha.ComputeHash(data);
	}
	
	private bool CompareChecksum(byte[] checksum1, byte[] checksum2)
	{
		// Reference equality covers both the same array and the both-null case before any bytes
		// are compared.
		if(checksum1 == checksum2)
		{
			return true;
		}
		
		if(checksum1 == null || checksum2 == null)
		{
			return false;
		}
		
		if(checksum1.Length != checksum2.Length)
		{
			return false;
		}
		
		for(int i = 0; i < checksum1.Length; i++)
		{
			if(checksum1[i] != checksum2[i])
			{
				return false;
			}
		}
		
		return true;
	}
	
	public override void WriteAllBytes(string name, byte[] bytes)
	{
		byte[] newBytes = null;
		using (MemoryStream stream = new MemoryStream())
		{
			// Header
			byte header = 0;
			
			// Compute checksum
			byte[] checksum = ComputeSHA1(bytes);
			if(checksum != null)
			{
				// Bit 4 marks that a checksum follows the header. The checksum covers the bytes
				// before encoding, so the reader must verify it after decoding.
				header = (byte)(header | 4);
			}
			
			// Obfuscate data
			if(!String.IsNullOrEmpty(kSaveSecretKey))
			{
				// Bit 2 tells ReadAllBytes to pass the data through SimpleReversibleEncrypt again.
				// With both a checksum and a non-empty key, the header byte is 6.
				header = (byte)(header | 2);
				
				bytes = Utils.BinarySaveUtils.SimpleReversibleEncrypt(bytes, kSaveSecretKey);
			}
			
			// Write header
			stream.WriteByte(header);
			
			// Write checksum
			if(checksum != null)
			{
				// The checksum carries a one-byte length prefix. SHA-1 yields 20 bytes, so the
				// file holds the header, the value 20, 20 checksum bytes, then the data.
				stream.WriteByte((byte)checksum.Length);
				stream.Write(checksum, 0, checksum.Length);
			}
			
			// Write data
			stream.Write(bytes, 0, bytes.Length);
			stream.Flush();
			
			newBytes = stream.ToArray();
		}
		
		if(newBytes != null)
		{
			// Write file
			WriteBytesToFile(newBytes, GetFilePath(name));
			
			// Write backup file, if applicable
			string backupFilePath = GetBackupFilePath(name);
	        // GetBackupFilePath returns null off Android, so only the primary file is written
	        // there.
	        if(backupFilePath != null)
	        {
	            WriteBytesToFile(newBytes, backupFilePath);
	        }
		}
	}
    
    /// <summary>
    /// Writes the whole array to path, replacing any existing file. Any exception is caught and
    /// discarded, so callers get no sign that a write failed.
    /// </summary>
    private void WriteBytesToFile(byte[] bytes, string path)
    {
    	try
    	{
	        using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
	        {
		        fs.Write(bytes, 0, bytes.Length);
		        fs.SetLength(bytes.Length);
		        fs.Flush();
	        }
        }
	    catch
	    {
	    	
	    }
    }
	
	public override void WriteAllLines(string name, string[] lines)
    {
        File.WriteAllLines(GetFilePath(name), lines);
        
        string backupFilePath = GetBackupFilePath(name);
        if(backupFilePath != null)
        {
            File.WriteAllLines(backupFilePath, lines);
        }
    }

    public override string[] ReadAllLines(string name)
    {
        string filePath = GetFilePath(name);
        
        if (!File.Exists(filePath))
        {
            filePath = GetBackupFilePath(name);
        }
        
        // Off Android the fallback path is null and File.Exists(null) is false, so a missing
        // primary file yields null instead of throwing.
        if (File.Exists(filePath))
        {
            return File.ReadAllLines(filePath);
        }
        
        return null;
    }

	public override byte[] ReadAllBytes(string name)
	{
        try
        {
            string filePath = GetFilePath(name);

            if (!File.Exists(filePath))
            {
                filePath = GetBackupFilePath(name);
            }
            
            if (File.Exists(filePath))
            {
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                	// Read header
                	int header = fileStream.ReadByte();
                	
                	// Read checksum
                	byte[] checksum = null;
                	// An empty file makes ReadByte return -1, whose bits all test as set.
                	// checksumLength then also reads -1, allocating the array throws, and the
                	// catch below turns that into a null result.
                	if((header & 4) != 0)
                	{
                		int checksumLength = fileStream.ReadByte();
                		checksum = new byte[checksumLength];
                		
                		fileStream.Read(checksum, 0, checksumLength);
                	}
                	
                	// Read remaining bytes
                	byte[] bytes = Utils.BinarySaveUtils.ReadAllRemainingBytes(fileStream);
                	
                	// Deobfuscate, if applicable
                	if((header & 2) != 0)
                	{
                		// Applying SimpleReversibleEncrypt with the same key undoes the step taken
                		// in WriteAllBytes.
                		bytes = Utils.BinarySaveUtils.SimpleReversibleEncrypt(bytes, kSaveSecretKey);
                	}
                	
                	// Decompress
                	if((header & 1) != 0)
                	{
                		// Bit 1 marks compressed data. WriteAllBytes here never sets it, but any
                		// file carrying the flag is still decompressed.
                		bytes = Utils.BinarySaveUtils.DecompressBytes(bytes);
                	}
                	
                	if(checksum != null)
                	{
                		// The checksum is checked against the fully decoded bytes, matching how
                		// WriteAllBytes computed it, and a mismatch discards the data by returning
                		// null.
                		byte[] newChecksum = ComputeSHA1(bytes);
                		
                		if(!CompareChecksum(checksum, newChecksum))
                		{
                			return null;
                		}
                	}
                	
                	return bytes;
                }
            }
        }
        catch(Exception)
        {
        	// An exception occurred. Continue here and return null at the bottom.
        }
        
        return null;
	}
	
	private string GetFilePath(string name)
    {
        return Application.persistentDataPath + "/" + name;
    }
    
    /// <summary>
    /// Returns a fixed internal-storage path on Android and null elsewhere, so every caller must
    /// check for null or rely on File.Exists(null) being false.
    /// </summary>
    private string GetBackupFilePath(string name)
    {
        // On rooted Android devices, Android moves the persistent data
        // path to the SD card. Attempt to load the data from the path on
        // the internal filesystem where it *should* be if it could not
        // be found within the persistent data path.
        if(Application.platform == RuntimePlatform.Android)
        {
            return "/data/data/com.alvara.bradevio/files/" + name;
        }
        
        return null;
    }
	
	public override void Delete(string name)
    {
        string filePath = GetFilePath(name);
        
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
		
        // The backup copy is removed too, so a deleted save is not read back from it later.
        filePath = GetBackupFilePath(name);
        
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
    }
}
