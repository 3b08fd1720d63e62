/*
 * Binary save-game serialization and byte helpers. A save is laid out as an int serializer
 * version, then the local player's data, then the social platform manager's data, then a trailing
 * false. Reading follows the same order and sets the global serializer version before the player
 * data is read. Loading tries the primary save, then the backup in the same storage, then a backup
 * in a separate local storage. A primary that loads is copied into both backups. Other helpers
 * length-prefix lists, store descriptions by id, and wrap BZip2 compression and a repeating-key
 * XOR.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Ionic.BZip2;

namespace Utils
{
	public class BinarySaveUtils
	{
		static readonly string GAME_SAVE_DATA_STORAGE_KEY = "save";
		static readonly string GAME_SAVE_BACKUP_DATA_STORAGE_KEY = "save_backup"; // backup version

		/// <summary>
		/// A description is stored by its id alone, with -1 for null, so reading it back depends on
		/// DescriptionDatabase resolving the same ids.
		/// </summary>
		public static void WriteDescription(Description description, UtilBinaryWriter writer)
		{
			if (description == null)
			{
				writer.Write(-1);
			}
			else
			{
				writer.Write(description.id);
			}
		}

		public static Description ReadDescription(UtilBinaryReader reader)
		{
			int descriptionId = reader.ReadInt32();
			if (descriptionId != -1)
			{
				return DescriptionDatabase.FindDescription(descriptionId);
			}
			else
			{
				return null;
			}
		}

		public static void WriteItem(Item.BaseItem item, UtilBinaryWriter writer)
		{
			WriteDescription(item.description, writer);
			item.WriteSaveData(writer);
		}

		public static Item.BaseItem ReadItem(UtilBinaryReader reader)
		{
			// The id written by WriteItem picks which item type is created, and that item then
			// reads the fields that its WriteSaveData wrote after the id.
			ItemDescription itemDescription = ReadDescription(reader) as ItemDescription;
			Item.BaseItem item = itemDescription.CreateItem();
			item.ReadSaveData(reader);

			return item;
		}

		public static void WriteDateTime(DateTime time, UtilBinaryWriter writer)
		{
			// ToBinary keeps the DateTimeKind together with the ticks, so FromBinary restores a
			// local or UTC time as it was written.
			writer.Write(time.ToBinary());
		}

		public static DateTime ReadDateTime(UtilBinaryReader reader)
		{
			return DateTime.FromBinary(reader.ReadInt64());
		}

		public static void WriteIntList(List<int> list, UtilBinaryWriter writer)
		{
			// The count is written first so the reader knows how many values follow; for example,
			// [5, 7] is written as 2, 5, 7.
			writer.Write(list.Count);
			foreach (int i in list)
			{
				writer.Write(i);
			}
		}

		public static List<int> ReadIntList(UtilBinaryReader reader)
		{
			int count = reader.ReadInt32();
			List<int> list = new List<int>();
			for (int i = 0 ; i < count ; i++)
			{
				list.Add(reader.ReadInt32());
			}
			return list;
		}

		public static void WriteStringList(List<string> list, UtilBinaryWriter writer)
		{
			writer.Write(list.Count);
			foreach (string s in list)
			{
				writer.Write(s);
			}
		}

		public static List<string> ReadStringList(UtilBinaryReader reader)
		{
			int count = reader.ReadInt32();
			List<string> list = new List<string>();
			for (int i = 0 ; i < count ; i++)
			{
				list.Add(reader.ReadString());
			}
			return list;
		}

		/// <summary>
		/// The separate local storage holds only a backup copy, so only that key is deleted there,
		/// and that step is skipped when both arguments are the same storage.
		/// </summary>
		public static void DeleteGameSave(DataStorage dataStorage, DataStorage localDataStorage)
		{
			dataStorage.Delete(GAME_SAVE_DATA_STORAGE_KEY);

			// Also remove the backup save for this user
			dataStorage.Delete(GAME_SAVE_BACKUP_DATA_STORAGE_KEY);
			if (dataStorage != localDataStorage)
				localDataStorage.Delete(GAME_SAVE_BACKUP_DATA_STORAGE_KEY);
		}

		public static void WriteGameSave(DataStorage dataStorage, LocalPlayer localPlayer, int globalSerializerVersion)
		{
			byte[] saveBytes = GetGameSave(localPlayer, globalSerializerVersion);
			dataStorage.WriteAllBytes(GAME_SAVE_DATA_STORAGE_KEY, saveBytes);
		}

		public static byte[] GetGameSave(LocalPlayer localPlayer, int globalSerializerVersion)
		{
			using (MemoryStream ms = new MemoryStream())
			using (UtilBinaryWriter writer = new UtilBinaryWriter(ms))
			{
				// The version is recorded globally and written first, because it is the first
				// value that ReadGameSave reads back.
				GlobalSerializerVersionMapper.currentVersion = globalSerializerVersion;
				writer.Write(globalSerializerVersion);

				localPlayer.WriteSaveData(writer);
				MainController.instance.socialPlatformManager.WriteSaveData(writer);

				// In managed save we have a check for no data after the social part, but since new versions
				// must also be able read from this it we have to add a placeholder here.
				writer.Write(false);

				writer.Flush();
				ms.Flush();

				return ms.ToArray();
			}
		}

		public static void ReadGameSave(DataStorage dataStorage, out LocalPlayer localPlayer, bool isLocalPlayer, DataStorage localDataStorage)
		{
			// Treating identical storages as no local storage avoids writing the same backup twice
			// and retrying the same backup on failure.
			if (localDataStorage == dataStorage)
				localDataStorage = null;

			byte[] saveBytes = dataStorage.ReadAllBytes(GAME_SAVE_DATA_STORAGE_KEY);
			// The bytes are written to the backups only after they have parsed, so each backup
			// holds the most recent primary save that loaded.
			if (ReadGameSave(saveBytes, out localPlayer, isLocalPlayer))
			{
				dataStorage.WriteAllBytes(GAME_SAVE_BACKUP_DATA_STORAGE_KEY, saveBytes);
				if (localDataStorage != null)
					localDataStorage.WriteAllBytes(GAME_SAVE_BACKUP_DATA_STORAGE_KEY, saveBytes);
				return;
			}

			// If the primary save fails, the fallbacks run in order: the backup in the same
			// storage, the backup in the local storage, and finally a new default player.
			saveBytes = dataStorage.ReadAllBytes(GAME_SAVE_BACKUP_DATA_STORAGE_KEY);
			if (ReadGameSave(saveBytes, out localPlayer, isLocalPlayer))
				return;

			if (localDataStorage != null)
			{
				saveBytes = localDataStorage.ReadAllBytes(GAME_SAVE_BACKUP_DATA_STORAGE_KEY);
				if (ReadGameSave(saveBytes, out localPlayer, isLocalPlayer))
					return;
			}
			
			// all attempts failed, create new save file
			localPlayer = new LocalPlayer();
			localPlayer.ResetDefault();
		}

		/// <summary>
		/// Returns false, with localPlayer set to null, for null or empty bytes or for any
		/// exception during parsing; the fallback chain in the other overload relies on this. The
		/// new player is handed out only after every read has succeeded, so a partly parsed player
		/// is never returned.
		/// </summary>
		public static bool ReadGameSave(byte[] saveBytes, out LocalPlayer localPlayer, bool isLocalPlayer)
		{
			if (saveBytes != null && saveBytes.Length > 0)
			{
				using (MemoryStream ms = new MemoryStream(saveBytes))
				using (UtilBinaryReader reader = new UtilBinaryReader(ms))
				{
					try
					{
						LocalPlayer newLocalPlayer = new LocalPlayer();

						int globalSerializerVersion = reader.ReadInt32();
						GlobalSerializerVersionMapper.currentVersion = globalSerializerVersion;
						newLocalPlayer.ReadSaveData(reader);

						// Social data follows the player data and is consumed only when loading
						// the local player; for any other player, the remaining bytes are left
						// unread.
						if (isLocalPlayer)
						{
							ReadSocialData(reader);
						}

						localPlayer = newLocalPlayer;
						return true;
					}
					catch (Exception)
					{
					}
				}
			}

			localPlayer = null;
			return false;
		}

		static void ReadSocialData(UtilBinaryReader reader)
		{
			MainController.instance.socialPlatformManager.ReadSaveData(reader);

			// Earlier verions' save structure had some data following this. A more recent version
			// writes a dummy value at the end (to provide backwards compatibility), but all old game should be
			// updated to use this method, so we can just ignore it.
			// Also, I suppose it is possible that a really old version of a S/G has social info in it's save, but doesn't
			// have this dummy value - hence this check.
			if (reader.PeekChar() != -1)
			{
				reader.ReadBoolean();
			}
		}

		public static byte[] ReadAllRemainingBytes(Stream fromStream)
		{
			MemoryStream ms;

			// For a seekable stream, the remaining length sizes the buffer in advance, capped at
			// Int32.MaxValue.
			if (fromStream.CanSeek)
			{
				long size = fromStream.Length - fromStream.Position;

				// We don't support files this long anyway
				ms = new MemoryStream(size > Int32.MaxValue ? Int32.MaxValue : (int) size);
			}
			else
			{
				ms = new MemoryStream();
			}

			using (ms)
			{
				const int BUFFER_SIZE = 4096;
				byte[] buffer = new byte[BUFFER_SIZE];

				int bytesRead;
				while ((bytesRead = fromStream.Read(buffer, 0, buffer.Length)) > 0)
				{
					ms.Write(buffer, 0, bytesRead);
				}

				// The source stream is closed here, so callers cannot keep reading from it
				// afterwards.
				fromStream.Close();

				// For seekable streams we get the internal buffer instead of creating a copy (which we get from ToArray)
				return fromStream.CanSeek ? ms.GetBuffer() : ms.ToArray();
			}
		}

		public static byte[] ReadCompressedBytes(Stream fromStream)
		{
			// Decompresses all of the remaining BZip2 data from the stream into a single array.
			using (BZip2InputStream inputStream = new BZip2InputStream(fromStream))
			{
				return ReadAllRemainingBytes(inputStream);
			}
		}

		public static byte[] DecompressBytes(byte[] bytes)
		{
			using (MemoryStream stream = new MemoryStream(bytes))
			{
				return ReadCompressedBytes(stream);
			}
		}

		public static byte[] CompressBytes(byte[] bytes)
		{
			using (MemoryStream outputStream = new MemoryStream())
			{
				WriteCompressedBytes(bytes, outputStream);

				return outputStream.ToArray();
			}
		}

		public static void WriteCompressedBytes(byte[] bytes, Stream toStream)
		{
			// The using block disposes the BZip2 stream before this method returns, so
			// CompressBytes reads its output only after compression has finished.
			using (BZip2OutputStream bzip2Stream = new BZip2OutputStream(toStream))
			{
				bzip2Stream.Write(bytes, 0, bytes.Length);
				bzip2Stream.Flush();
			}
		}

		/// <summary>
		/// Reads up to count bytes and returns fewer when the stream ends early; for example,
		/// asking for 10 bytes with 4 left returns 4 bytes.
		/// </summary>
		public static byte[] TryReadBytes(UtilBinaryReader reader, int count)
		{
			Stream stream = reader.BaseStream;
			if (stream.CanSeek)
			{
				long left = stream.Length - stream.Position;
				if (left >= count)
					return reader.ReadBytes(count);

				return reader.ReadBytes((int) left);
			}

			using (MemoryStream ms = new MemoryStream())
			{
				const int MAX_LEN = 4096;
				// Each request is capped by the remaining count, so reading never goes past the
				// total; for example, a count of 5000 asks for 4096 bytes and then at most 904.
				int bufferSize = Math.Min(count, MAX_LEN);
				byte[] buffer = new byte[bufferSize];
				int bytesRead;

				while (count > 0 && (bytesRead = reader.Read(buffer, 0, bufferSize)) > 0)
				{
					ms.Write(buffer, 0, bytesRead);
					count -= bytesRead;
					bufferSize = Math.Min(count, MAX_LEN);
				}

				return ms.ToArray();
			}
		}

		/// <summary>
		/// XORs the data with the key bytes repeated over its length, so applying it again with the
		/// same key restores the input. For example, five data bytes with a two-byte key use key
		/// bytes 0, 1, 0, 1, 0.
		/// </summary>
		public static byte[] SimpleReversibleEncrypt(byte[] data, string key)
		{
			byte[] encrypted = new byte[data.Length];
			byte[] keyData = ConvertStringToByteArray(key);

			int keyIdx = 0;
			for (int dataIdx = 0 ; dataIdx < data.Length ; dataIdx++, keyIdx++)
			{
				if (keyIdx >= keyData.Length)
					keyIdx = 0;

				encrypted[dataIdx] = (byte) (data[dataIdx] ^ keyData[keyIdx]);
			}

			return encrypted;
		}

		private static byte[] ConvertStringToByteArray(string key)
		{
			byte[] bytes = new byte[key.Length];
			int index = 0;

			foreach (var character in key)
			{
				// Only the low 8 bits of each UTF-16 char are kept, so characters above 255 map
				// onto the same bytes as lower ones.
				bytes[index++] = (byte) (character & 0xff);
			}

			return bytes;
		}
	}
}
