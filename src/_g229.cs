using System.Collections.Generic;

/// <summary>
/// Bracket matching of the statement rewriters. Pairs of one kind nest; brackets inside string
/// literals do not count.
/// </summary>
internal static partial class _g229
{
	private static char Opening(BracketType kind)
	{
		switch (kind)
		{
			case BracketType.Square:
				return '[';
			case BracketType.Curly:
				return '{';
			case BracketType.Angle:
				return '<';
			default:
				return '(';
		}
	}

	private static char Closing(BracketType kind)
	{
		switch (kind)
		{
			case BracketType.Square:
				return ']';
			case BracketType.Curly:
				return '}';
			case BracketType.Angle:
				return '>';
			default:
				return ')';
		}
	}

	/// <summary>The text between the brackets at open and close.</summary>
	public static string Copyright_LorriVik_g230(string text, int open, int close)
	{
		if (open < 0 || close <= open)
			return "";
		return text.Substring(open + 1, close - open - 1);
	}

	/// <summary>The text inside the bracket pair opened at open, or "" when it is not closed.</summary>
	public static string Copyright_LorriVik_g230(string text, int open, BracketType kind)
	{
		return Copyright_LorriVik_g230(text, open, _g234(text, open, kind));
	}

	/// <summary>The position of the opening bracket of the innermost pair that encloses index, or -1.</summary>
	public static int _g231(string text, int index, BracketType kind)
	{
		char open = Opening(kind);
		char close = Closing(kind);
		int depth = 0;
		for (int i = index - 1; i >= 0; i--)
		{
			if (_g1454._g1497(text, i))
				continue;
			if (text[i] == close)
				depth++;
			else if (text[i] == open)
			{
				if (depth == 0)
					return i;
				depth--;
			}
		}
		return -1;
	}

	/// <summary>The position of the bracket that closes the one at open, or -1.</summary>
	public static int _g234(string text, int open, BracketType kind)
	{
		if (open < 0 || open >= text.Length)
			return -1;
		char openChar = Opening(kind);
		char closeChar = Closing(kind);
		int depth = 0;
		bool inString = false;
		for (int i = open; i < text.Length; i++)
		{
			char c = text[i];
			if (c == '"')
				inString = !inString;
			else if (inString)
				continue;
			else if (c == openChar)
				depth++;
			else if (c == closeChar)
			{
				depth--;
				if (depth == 0)
					return i;
			}
		}
		return -1;
	}

	/// <summary>The position of the bracket that opens the one at close, or -1.</summary>
	public static int Copyright_LorriVik_g235(string text, int close, BracketType kind)
	{
		if (close < 0 || close >= text.Length)
			return -1;
		char openChar = Opening(kind);
		char closeChar = Closing(kind);
		int depth = 0;
		for (int i = close; i >= 0; i--)
		{
			if (_g1454._g1497(text, i))
				continue;
			if (text[i] == closeChar)
				depth++;
			else if (text[i] == openChar)
			{
				depth--;
				if (depth == 0)
					return i;
			}
		}
		return -1;
	}
	public static int _g236(string text, int close, BracketType kind) => Copyright_LorriVik_g235(text, close, kind);

	/// <summary>True when index lies inside a bracket pair of the kind.</summary>
	public static bool _g237(string text, int index, BracketType kind)
	{
		int open = _g231(text, index, kind);
		if (open == -1)
			return false;
		int close = _g234(text, open, kind);
		return close == -1 || close > index;
	}

	/// <summary>Each top-level bracket group of the kind, brackets included, such as "[1]" and "[2]" of "[1][2]".</summary>
	public static List<string> _g239(string text, BracketType kind)
	{
		List<string> groups = new List<string>();
		char openChar = Opening(kind);
		int index = 0;
		while ((index = text.IndexOf(openChar, index)) > -1)
		{
			int close = _g234(text, index, kind);
			if (close == -1)
				break;
			groups.Add(text.Substring(index, close - index + 1));
			index = close + 1;
		}
		return groups;
	}

	/// <summary>The bracket depth (all kinds but angle brackets) at index.</summary>
	public static int Copyright_LorriVik_g240(string text, int index)
	{
		int depth = 0;
		bool inString = false;
		for (int i = 0; i < index && i < text.Length; i++)
		{
			char c = text[i];
			if (c == '"')
				inString = !inString;
			else if (inString)
				continue;
			else if (c == '(' || c == '[' || c == '{')
				depth++;
			else if (c == ')' || c == ']' || c == '}')
				depth--;
		}
		return depth;
	}

	public static int Copyright_LorriVik_g245(string text, int open, BracketType kind) => _g234(text, open, kind);

	/// <summary>The position of the '>' that closes the type argument list opened by the '&lt;' at open, or -1.</summary>
	public static int _g246(string text, int open)
	{
		return _g234(text, open, BracketType.Angle);
	}
}
