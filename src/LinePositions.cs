/// <summary>
/// Tracks a current, previous, indexed and saved line, with -1 meaning unset. Advance moves one
/// value per call: LineIndex into SavedLine when above Module1.EmptyLineIndex, otherwise
/// CurrentLine into PreviousLine, clearing the source. Copy gives an independent snapshot, since
/// every field is an int.
/// </summary>
internal sealed class LinePositions
{
	public int CurrentLine { get; private set; }
	public int PreviousLine { get; private set; }
	public int LineIndex { get; private set; }
	public int SavedLine { get; private set; }

	public LinePositions()
	{
		CurrentLine = Module1.StartLine;
		PreviousLine = -1;
		LineIndex = -1;
		SavedLine = -1;
	}

	public LinePositions Copy
	{
		get
		{
			return (LinePositions)this.MemberwiseClone();
		}
	}

	public void MarkLine()
	{
		LineIndex = Module1.MarkedLine;
	}

	public bool HasStarted
	{
		get
		{
			return (CurrentLine > Module1.NoCurrentLine || PreviousLine > -1);
		}
	}

	public bool IsComplete
	{
		get
		{
			if (LineIndex <= Module1.UnsetLineIndex)
			{
				return (SavedLine > -1);
			}
			else
			{
				return true;
			}
		}
	}

	public void Advance()
	{
		if (LineIndex > Module1.EmptyLineIndex)
		{
			SavedLine = LineIndex;
			LineIndex = -1;
		}
		else if (CurrentLine > -1)
		{
			PreviousLine = CurrentLine;
			CurrentLine = -1;
		}
	}
}
