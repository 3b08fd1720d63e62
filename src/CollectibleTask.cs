/*
 * Tracks a token-collecting challenge task: once started it listens for TokenEarnedEvent, adds
 * each amount to tokensCollected and calls OnProgress. The total is measured against the
 * description's count and kept in save data as a single Int32.
 */
using UnityEngine;

/// <summary>
/// Counts the tokens earned in runs (given at the end of each run) towards the task's count.
/// </summary>
public class CollectibleTask : ChallengeTask
{
	private int tokensCollected;

	public CollectibleTask(CollectibleTaskDescription description) : base(description)
	{
	}

	public CollectibleTaskDescription collectibleTaskDescription
	{
		get { return description as CollectibleTaskDescription; }
	}

	protected override void StartImpl()
	{
		GameEventManager.instance.TokenEarnedEvent += OnTokenEarned;
	}

	public override void Stop()
	{
		if (GameEventManager.instance != null)
		{
			GameEventManager.instance.TokenEarnedEvent -= OnTokenEarned;
		}
	}

	private void OnTokenEarned(int amount)
	{
		// Amounts are not capped, so the total can pass GetMaxValue: 8 collected plus 5 earned
		// against a count of 10 gives 13.
		tokensCollected += amount;
		OnProgress();
	}

	public override int GetCurrentValue()
	{
		return tokensCollected;
	}

	public override int GetMaxValue()
	{
		return collectibleTaskDescription.count;
	}

	protected override void WriteSaveDataImpl(UtilBinaryWriter writer)
	{
		writer.Write(tokensCollected);
	}

	protected override void ReadSaveDataImpl(UtilBinaryReader reader)
	{
		tokensCollected = reader.ReadInt32();
	}
}
