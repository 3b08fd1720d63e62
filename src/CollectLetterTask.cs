using System.Collections.Generic;
using System.Text;

/// <summary>
/// The letters of the word still to be collected; the letters earned in a run (given at its end)
/// are taken off.
/// </summary>
public class CollectLetterTask : ChallengeTask
{
	/// <summary>
	/// NGUI colour codes of the letters in the task's label.
	/// </summary>
	public const string COLLECTED_LETTER_COLOR = "[FFD800]";
	public const string MISSING_LETTER_COLOR = "[808080]";

	public List<char> lettersLeft;

	public CollectLetterTask(CollectLetterTaskDescription description) : base(description)
	{
		lettersLeft = new List<char>(description.letters.ToCharArray());
	}

	public CollectLetterTaskDescription collectLetterTaskDescription
	{
		get { return description as CollectLetterTaskDescription; }
	}

	protected override void StartImpl()
	{
		GameEventManager.instance.LettersEarnedEvent += OnLettersEarned;
	}

	public override void Stop()
	{
		if (GameEventManager.instance != null)
		{
			GameEventManager.instance.LettersEarnedEvent -= OnLettersEarned;
		}
	}

	private void OnLettersEarned(List<char> letters)
	{
		foreach (char letter in letters)
		{
			lettersLeft.Remove(letter);
		}
		OnProgress();
	}

	public override int GetCurrentValue()
	{
		return collectLetterTaskDescription.letters.Length - lettersLeft.Count;
	}

	public override int GetMaxValue()
	{
		return collectLetterTaskDescription.letters.Length;
	}

	/// <summary>
	/// The word with the collected letters in one colour and the missing ones in another.
	/// </summary>
	public string CreateColoredTextForLabel()
	{
		List<char> missing = new List<char>(lettersLeft);
		StringBuilder text = new StringBuilder();

		foreach (char letter in collectLetterTaskDescription.letters)
		{
			bool isMissing = missing.Remove(letter);
			text.Append(isMissing ? MISSING_LETTER_COLOR : COLLECTED_LETTER_COLOR);
			text.Append(letter);
			text.Append("[-]");
		}

		return text.ToString();
	}

	protected override void WriteSaveDataImpl(UtilBinaryWriter writer)
	{
		writer.Write(new string(lettersLeft.ToArray()));
	}

	protected override void ReadSaveDataImpl(UtilBinaryReader reader)
	{
		lettersLeft = new List<char>(reader.ReadString().ToCharArray());
	}
}
