/// <summary>
/// Bracket matching of the declaration converter: round, square, curly and angle brackets, with
/// string literals skipped. Positions are -1 when there is no match.
/// </summary>
internal static partial class Brackets
{
	private const string Openers = "([{<";
	private const string Closers = ")]}>";

	/// <summary>The position of the bracket that closes the one at openIndex, or -1.</summary>
	public static int IndexOfClosingBracket(string text, int openIndex)
	{
		if (openIndex < 0 || openIndex >= text.Length)
		{
			return -1;
		}
		int kind = Openers.IndexOf(text[openIndex]);
		return kind == -1 ? -1 : Match(text, openIndex, Openers[kind], Closers[kind], 1);
	}

	/// <summary>The position of the bracket that opens the one at closeIndex, or -1.</summary>
	public static int IndexOfOpeningBracket(string text, int closeIndex)
	{
		if (closeIndex < 0 || closeIndex >= text.Length)
		{
			return -1;
		}
		int kind = Closers.IndexOf(text[closeIndex]);
		return kind == -1 ? -1 : Match(text, closeIndex, Closers[kind], Openers[kind], -1);
	}

	/// <summary>Walks from the bracket at index in the direction step to the bracket that matches it.</summary>
	private static int Match(string text, int index, char same, char other, int step)
	{
		bool[] inLiteral = StringTools.LiteralMap(text);
		int depth = 0;
		for (int i = index; i >= 0 && i < text.Length; i += step)
		{
			if (inLiteral[i])
			{
				continue;
			}
			if (text[i] == same)
			{
				depth++;
			}
			else if (text[i] == other && --depth == 0)
			{
				return i;
			}
		}
		return -1;
	}

	public static int IndexOfClosingParenthesis(string text, int openIndex)
	{
		return openIndex >= 0 && openIndex < text.Length && text[openIndex] == '(' ? IndexOfClosingBracket(text, openIndex) : -1;
	}

	public static int IndexOfClosingAngleBracket(string text, int openIndex)
	{
		return openIndex >= 0 && openIndex < text.Length && text[openIndex] == '<' ? IndexOfClosingBracket(text, openIndex) : -1;
	}

	public static int IndexOfOpeningParenthesis(string text, int closeIndex)
	{
		return closeIndex >= 0 && closeIndex < text.Length && text[closeIndex] == ')' ? IndexOfOpeningBracket(text, closeIndex) : -1;
	}

	public static int IndexOfOpeningAngleBracket(string text, int closeIndex)
	{
		return closeIndex >= 0 && closeIndex < text.Length && text[closeIndex] == '>' ? IndexOfOpeningBracket(text, closeIndex) : -1;
	}

	/// <summary>The text between the brackets at openIndex and closeIndex, as it stands.</summary>
	public static string GetEnclosedText(string text, int openIndex, int closeIndex)
	{
		return closeIndex > openIndex && openIndex >= 0 ? text.Substring(openIndex + 1, closeIndex - openIndex - 1) : "";
	}

	/// <summary>The text between the bracket at openIndex and the one that closes it, as it stands.</summary>
	public static string GetEnclosedText(string text, int openIndex)
	{
		return GetEnclosedText(text, openIndex, IndexOfClosingBracket(text, openIndex));
	}

	/// <summary>The trimmed text between the brackets at openIndex and closeIndex.</summary>
	public static string GetInnerText(string text, int openIndex, int closeIndex)
	{
		return GetEnclosedText(text, openIndex, closeIndex).Trim();
	}

	/// <summary>The trimmed text between the bracket at openIndex and the one that closes it.</summary>
	public static string GetInnerText(string text, int openIndex)
	{
		return GetEnclosedText(text, openIndex).Trim();
	}

	/// <summary>True when position lies inside a pair of brackets of the kind.</summary>
	public static bool IsInside(string text, int position, BracketType kind)
	{
		char open = Openers[(int)kind];
		char close = Closers[(int)kind];
		bool[] inLiteral = StringTools.LiteralMap(text);
		int depth = 0;
		for (int i = 0; i < position && i < text.Length; i++)
		{
			if (inLiteral[i])
			{
				continue;
			}
			if (text[i] == open)
			{
				depth++;
			}
			else if (text[i] == close && depth > 0)
			{
				depth--;
			}
		}
		return depth > 0;
	}
}
