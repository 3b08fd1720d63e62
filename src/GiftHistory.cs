/*
 * Tracks the player's gift activity for the current day: how many gifts were claimed and which
 * user IDs each gift ID was sent to. Each Register call first runs Update, which clears both once
 * the calendar date has moved past lastClaimTime, and then stamps lastClaimTime with now. Save
 * data is a header, the timestamp, the claim count, then each gift ID with its user list.
 */
using System;
using System.Collections.Generic;

public class GiftHistory : Savable
{
    DateTime lastClaimTime;
    public int giftsClaimedToday { get; private set; }
    Dictionary<int, List<string>> sentToToday;

    public GiftHistory()
    {
        lastClaimTime = DateTime.MinValue;
        giftsClaimedToday = 0;
        sentToToday = new Dictionary<int, List<string>>();
    }

    public void RegisterClaim(DateTime now)
    {
        Update(now);

        lastClaimTime = now;
        giftsClaimedToday += 1;
    }

    public void RegisterSend(DateTime now, int giftId, string userId)
    {
        Update(now);

        // Sends also move lastClaimTime forward, so the daily reset is measured from the latest
        // claim or send.
        lastClaimTime = now;

        if (!sentToToday.ContainsKey(giftId))
        {
            sentToToday[giftId] = new List<string>();
        }

        // Repeat sends to the same user are stored once.
        if (!sentToToday[giftId].Contains(userId))
        {
            sentToToday[giftId].Add(userId);
        }
    }

    public bool HasSentToday(int giftId, string userId)
    {
        // This does not call Update, so after midnight it keeps reporting the previous day's sends
        // until a Register or Update call clears them.
        return sentToToday.ContainsKey(giftId) && sentToToday[giftId].Contains(userId);
    }

    public void Update(DateTime now)
    {
        if (GetDaysSinceLastClaim(now) >= 1)
        {
            giftsClaimedToday = 0;
            sentToToday.Clear();
        }
    }

    int GetDaysSinceLastClaim(DateTime now)
    {
        // Only dates are compared: a last claim at 23:50 and now at 00:10 the next day give 1 and
        // trigger a reset, while a clock set backwards gives a negative count and no reset.
        return (int)(now.Date - lastClaimTime.Date).TotalDays;
    }

    public void WriteSaveData(UtilBinaryWriter writer)
    {
        SerializerUtils.WriteDummySerializerHeader(writer);

        Utils.BinarySaveUtils.WriteDateTime(lastClaimTime, writer);
        writer.Write(giftsClaimedToday);
        writer.Write(sentToToday.Count);
        foreach (int giftId in sentToToday.Keys)
        {
            writer.Write(giftId);
            Utils.BinarySaveUtils.WriteStringList(sentToToday[giftId], writer);
        }
    }

    public void ReadSaveData(UtilBinaryReader reader)
    {
        SerializerUtils.ReadDummySerializerHeader(reader);

        lastClaimTime = Utils.BinarySaveUtils.ReadDateTime(reader);
        giftsClaimedToday = reader.ReadInt32();

        // A new dictionary replaces the old one so entries held before the load do not mix into
        // the restored state.
        sentToToday = new Dictionary<int, List<string>>();
        int sentToTodayCount = reader.ReadInt32();
        for (int i = 0; i < sentToTodayCount; ++i)
        {
            int giftId = reader.ReadInt32();
            List<string> userIds = Utils.BinarySaveUtils.ReadStringList(reader);
            sentToToday[giftId] = userIds;
        }
    }
}
