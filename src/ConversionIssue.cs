/// <summary>
/// Holds one conversion warning or error tied to a file name, line number and column, together with
/// the line's code captured when it was created. Report sends the issue to ErrorLog.Instance and
/// can first swap that captured line for the current one from newer code. InsertInto passes the
/// same position data to CommentWriter.Insert so text is written into the code instead. IsAtLine
/// and IsInFile let callers filter issues by line or file.
/// </summary>
internal sealed class ConversionIssue
{
	private readonly string _fileName;
	private readonly int _column;
	private readonly bool _isWarning;
	private readonly int _lineIndex;
	private readonly bool _insertBefore;
	private readonly bool _endsWithMarker;
	private readonly int _lineNumber;

	public readonly string LineCode;

	public ConversionIssue(string fileName, int lineNumber, int column, string lineCode, int lineIndex, bool isWarning, bool insertBefore)
	{
		_fileName = fileName;
		_lineNumber = lineNumber;
		_column = column;
		LineCode = lineCode;
		// Computed once from the captured line, so a different line chosen later in Report does
		// not change it.
		_endsWithMarker = TextUtil.LastChar(LineCode) == Module1.MarkerChar;
		_lineIndex = lineIndex;
		_isWarning = isWarning;
		_insertBefore = insertBefore;
	}

	public void Report(string code)
	{
		string lineCode = LineCode;

		// The captured line is kept unless the index is above Module1.NoLineIndex, code is
		// non-empty and it has enough lines; for example, index 2 in a three-line code selects the
		// third line.
		if (_lineIndex > Module1.NoLineIndex && code.Length > 0)
		{
			System.Collections.Generic.List<string> lines = StringLines.Split(code);

			if (lines.Count > _lineIndex)
			{
				lineCode = lines[_lineIndex];
			}
		}

		ErrorLog.Instance.Add(_lineNumber, _column, _fileName, lineCode, _isWarning);
	}

	public bool IsAtLine(int lineNumber)
	{
		return _lineNumber == lineNumber;
	}

	public bool IsInFile(string fileName)
	{
		return _fileName == fileName;
	}

	public void InsertInto(ref string code, string text, ref int start, ref int end)
	{
		CommentWriter.Insert(ref code, text, ref start, ref end, _lineNumber, _column, _fileName, Module1.InsertFlag != 0, false, _endsWithMarker, _isWarning, _insertBefore);
	}
}
