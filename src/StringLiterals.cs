using System.Collections.Generic;

/// <summary>
/// Joins statements that run over several lines so the cleanup pass sees them whole. The joined
/// text goes into the next line, which the pass then reads afresh, and the current line is left
/// out (alreadyJoined).
/// </summary>
internal static partial class StringLiterals
{
	/// <summary>The next line that was not merged away already, or -1.</summary>
	private static int NextLine(List<string> lines, int index)
	{
		for (int next = index + 1; next < lines.Count; next++)
		{
			if (lines[next] != "ignore")
				return next;
		}
		return -1;
	}

	/// <summary>line without a trailing " _" continuation.</summary>
	private static string WithoutContinuation(string line)
	{
		string code = line.TrimEnd();
		if (TextSearch.EndsWith(code, " _"))
			code = code.Substring(0, code.Length - 1).TrimEnd();
		return code;
	}

	/// <summary>
	/// A string concatenation split after its operator ("x = "a" &amp;" then "b" on the next line)
	/// is joined into one line: the line ends with a string literal and '&amp;' or '+', and the
	/// next line starts with a string literal.
	/// </summary>
	public static void JoinFollowingLines(string line, List<string> lines, int index, out bool alreadyJoined)
	{
		alreadyJoined = false;
		string code = WithoutContinuation(line);
		if (!TextSearch.EndsWith(code, '&') && !TextSearch.EndsWith(code, '+'))
			return;
		string left = code.Substring(0, code.Length - 1).TrimEnd();
		if (!TextSearch.EndsWith(left, '"') || !StringAndCharUtilities.IsInsideStringLiteral(left, left.Length - 1))
			return;
		int next = NextLine(lines, index);
		if (next == -1 || !TextSearch.StartsWith(lines[next].TrimStart(), '"'))
			return;
		lines[next] = code + " " + lines[next].Trim();
		alreadyJoined = true;
	}

	/// <summary>
	/// An array or collection initializer whose '{' is not closed on the line is joined with the
	/// next line; the pass then reads the joined line and joins again until the brace closes.
	/// </summary>
	public static void JoinInitializerLines(string line, List<string> lines, int index, out bool alreadyJoined)
	{
		alreadyJoined = false;
		string code = WithoutContinuation(line);
		int open = StringAndCharUtilities.FindNonComment(code, '{', 0);
		if (open == -1)
			return;
		bool unclosed = false;
		for (; open > -1; open = StringAndCharUtilities.FindNonComment(code, '{', open + 1))
		{
			if (Brackets.FindClosing(code, open, BracketType.Curly) == -1)
			{
				unclosed = true;
				break;
			}
		}
		if (!unclosed)
			return;
		int next = NextLine(lines, index);
		if (next == -1 || lines[next].Trim().Length == 0 || TextSearch.StartsWith(lines[next].TrimStart(), App.SourceCommentMarker))
			return;
		string nextText = lines[next].Trim();
		string separator = TextSearch.EndsWith(code, '{') || TextSearch.StartsWith(nextText, '}') ? "" : " ";
		lines[next] = code + separator + nextText;
		alreadyJoined = true;
	}
}
