using System;

/// <summary>
/// The player's progress on the monthly stamp card: one claim a calendar day, counted until the
/// month ends.
/// </summary>
public class DailyRewardProgress : Savable
{
	DateTime lastClaimTime;
	public int daysClaimed { get; private set; }

	public DailyRewardProgress()
	{
		lastClaimTime = DateTime.MinValue;
		daysClaimed = 0;
	}

	/// <summary>
	/// A new month starts a new card, so the count goes back to 0 once the month of the last claim
	/// has passed.
	/// </summary>
	public void Update(DateTime now)
	{
		if (lastClaimTime.Year != now.Year || lastClaimTime.Month != now.Month)
		{
			daysClaimed = 0;
		}
	}

	/// <summary>
	/// Compares dates only: a claim at 23:59 allows the next at 00:00.
	/// </summary>
	public bool IsClaimable(DateTime now)
	{
		return lastClaimTime.Date < now.Date;
	}

	public void Claim(DateTime now)
	{
		// The reset must come first, or the first claim of a month would add to last month's count.
		Update(now);

		lastClaimTime = now;
		daysClaimed += 1;
	}

	public void WriteSaveData(UtilBinaryWriter writer)
	{
		SerializerUtils.WriteDummySerializerHeader(writer);

		Utils.BinarySaveUtils.WriteDateTime(lastClaimTime, writer);
		writer.Write(daysClaimed);
	}

	public void ReadSaveData(UtilBinaryReader reader)
	{
		SerializerUtils.ReadDummySerializerHeader(reader);

		lastClaimTime = Utils.BinarySaveUtils.ReadDateTime(reader);
		daysClaimed = reader.ReadInt32();
	}
}
