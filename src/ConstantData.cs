/// <summary>Comment markers of the code being converted (Visual Basic) and of the code produced (C#).</summary>
internal static class ConstantData
{
	/// <summary>The comment marker of the produced code, written in front of a line to comment it out.</summary>
	public const string OpenComment = App._g8;

	/// <summary>The comment marker of the lines not converted yet.</summary>
	public const string CommentStart = App._g7;

	/// <summary>The line commented out in the produced code, its indentation kept.</summary>
	public static string CommentOut(string line)
	{
		return StringTools.GetLeadingWhiteSpace(line) + OpenComment + line.TrimStart();
	}

	/// <summary>
	/// Splits a source line at its comment marker (outside string literals): line keeps the code
	/// without trailing spaces, comment gets the marker and the text after it ("" when none).
	/// </summary>
	public static void SplitTrailingComment(ref string line, out string comment)
	{
		int markerIndex = StringTools.IndexOfText(line, CommentStart, 0, true, true);
		if (markerIndex == -1)
		{
			comment = "";
			return;
		}
		comment = line.Substring(markerIndex);
		line = line.Substring(0, markerIndex).TrimEnd();
	}
}
