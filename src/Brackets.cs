using System;

/// <summary>
/// Bracket matching in code. Nested brackets of the same kind are counted, and brackets inside
/// string literals and comments are ignored. For angle brackets, the operators "&lt;&gt;",
/// "&lt;=", "&gt;=", "=&gt;" and "-&gt;" and a
/// '&lt;' or '&gt;' with white space on both sides are operators, not brackets.
/// </summary>
internal static partial class Brackets
{
	private static char OpenChar(BracketType type)
	{
		switch (type)
		{
			case BracketType.Round: return '(';
			case BracketType.Square: return '[';
			case BracketType.Curly: return '{';
			case BracketType.Angle: return '<';
			default: return '\0';
		}
	}

	private static char CloseChar(BracketType type)
	{
		switch (type)
		{
			case BracketType.Round: return ')';
			case BracketType.Square: return ']';
			case BracketType.Curly: return '}';
			case BracketType.Angle: return '>';
			default: return '\0';
		}
	}

	/// <summary>The kind of the bracket character at position, or None.</summary>
	private static BracketType TypeAt(string text, int position)
	{
		if (position < 0 || position >= text.Length)
			return BracketType.None;
		switch (text[position])
		{
			case '(': case ')': return BracketType.Round;
			case '[': case ']': return BracketType.Square;
			case '{': case '}': return BracketType.Curly;
			case '<': case '>': return BracketType.Angle;
			default: return BracketType.None;
		}
	}

	/// <summary>+1 for an opening bracket of type at position, -1 for a closing one, else 0.</summary>
	private static int BracketAt(string text, int position, BracketType type)
	{
		char c = text[position];
		int step = c == OpenChar(type) ? 1 : c == CloseChar(type) ? -1 : 0;
		if (step == 0 || StringAndCharUtilities.IsInsideStringOrComment(text, position))
			return 0;
		if (type == BracketType.Angle && IsAngleOperator(text, position))
			return 0;
		return step;
	}

	private static bool IsAngleOperator(string text, int position)
	{
		char before = position > 0 ? text[position - 1] : '\0';
		char after = position + 1 < text.Length ? text[position + 1] : '\0';
		if (text[position] == '<')
		{
			if (after == '>' || after == '=')
				return true;
		}
		else
		{
			if (before == '<' || before == '=' || before == '-' || after == '=')
				return true;
		}
		return char.IsWhiteSpace(before) && (after == '\0' || char.IsWhiteSpace(after));
	}

	/// <summary>
	/// The position of the bracket that closes the bracket of type opening at (or first after)
	/// open, or -1 when it is not closed.
	/// </summary>
	public static int FindClosing(string text, int open, BracketType type)
	{
		if (open < 0 || type == BracketType.None)
			return -1;
		int depth = 0;
		for (int position = open; position < text.Length; position++)
		{
			int step = BracketAt(text, position, type);
			if (step < 0 && depth == 0)
				return -1;
			depth += step;
			if (step < 0 && depth == 0)
				return position;
		}
		return -1;
	}

	/// <summary>The closing bracket for the bracket character at open, whatever its kind.</summary>
	public static int FindClosing(string text, int open)
	{
		return FindClosing(text, open, TypeAt(text, open));
	}

	/// <summary>
	/// The position of the bracket that opens the bracket of type closing at (or last before)
	/// close, or -1 when it is not opened.
	/// </summary>
	public static int FindOpening(string text, int close, BracketType type)
	{
		if (close >= text.Length || type == BracketType.None)
			return -1;
		int depth = 0;
		for (int position = close; position >= 0; position--)
		{
			int step = BracketAt(text, position, type);
			if (step > 0 && depth == 0)
				return -1;
			depth -= step;
			if (step > 0 && depth == 0)
				return position;
		}
		return -1;
	}

	/// <summary>The opening bracket for the bracket character at close, whatever its kind.</summary>
	public static int FindOpening(string text, int close)
	{
		return FindOpening(text, close, TypeAt(text, close));
	}

	/// <summary>True when position lies within an open bracket of type (closed later or not at all).</summary>
	public static bool IsInside(string text, int position, BracketType type) => DepthAt(text, position, type) > 0;

	/// <summary>The text between the brackets at open and close.</summary>
	public static string GetContents(string text, int open, int close) => _g229.Copyright_LorriVik_g230(text, open, close);

	/// <summary>The text inside the bracket of type opening at open, or "" when it is not closed.</summary>
	public static string GetContents(string text, int open, BracketType type)
	{
		return GetContents(text, open, FindClosing(text, open, type));
	}

	#region The same operations under the names other parts call them by

	public static int GetEndToken(string text, int open, BracketType type) { return FindClosing(text, open, type); }
	public static int FindEndToken(string text, int open, BracketType type) { return FindClosing(text, open, type); }
	public static int GetStartToken(string text, int close, BracketType type) { return FindOpening(text, close, type); }
	public static int GetAngleEnd(string text, int open) { return FindClosing(text, open, BracketType.Angle); }
	public static int IndexOfClosingBracket(string text, int open) { return FindClosing(text, open); }
	public static int IndexOfClosingAngleBracket(string text, int open) { return FindClosing(text, open, BracketType.Angle); }
	public static int IndexOfClosingParenthesis(string text, int open) { return FindClosing(text, open, BracketType.Round); }
	public static int IndexOfOpeningBracket(string text, int close) { return FindOpening(text, close); }
	public static int IndexOfOpeningAngleBracket(string text, int close) { return FindOpening(text, close, BracketType.Angle); }
	public static int IndexOfOpeningParenthesis(string text, int close) { return FindOpening(text, close, BracketType.Round); }
	public static string Inner(string text, int open, int close) { return GetContents(text, open, close); }
	public static string Inner(string text, int open) { return GetContents(text, open, FindClosing(text, open)); }
	public static string InnerAt(string text, int open) { return Inner(text, open); }
	public static string GetInnerText(string text, int open, int close) { return GetContents(text, open, close); }
	public static string GetEnclosedText(string text, int open, int close) { return GetContents(text, open, close); }
	public static string GetEnclosedText(string text, int open) { return Inner(text, open); }
	public static int FindClosingBracket(string text, int open, BracketType type) { return FindClosing(text, open, type); }
	public static int FindClosingAfter(string text, int start, BracketType type) { return FindClosing(text, start, type); }
	public static int FindGenericEnd(string text, int open) { return FindClosing(text, open, BracketType.Angle); }
	public static int FindMatchingOpen(string text, int close, BracketType type) { return FindOpening(text, close, type); }
	public static string GetTextBetween(string text, int open, int close) { return GetContents(text, open, close); }
	public static string GetInner(string text, int open, BracketType type) { return GetContents(text, open, type); }
	public static bool IsWithin(string text, int position, BracketType type) { return IsInside(text, position, type); }

	#endregion
}

/// <summary>Angle bracket matching: Brackets with the angle kind.</summary>
internal static partial class AngleBrackets
{
	public static int FindClosing(string text, int open) { return Brackets.FindClosing(text, open, BracketType.Angle); }
}
