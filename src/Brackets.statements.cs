/// <summary>The bracket searches under the names the statement converters of other versions call (as ParenHelper).</summary>
internal static partial class Brackets
{
	public static int FindCloseParen(string text, int open, BracketType type) { return FindClosing(text, open, type); }
	public static int FindOpenParen(string text, int close, BracketType type) { return FindOpening(text, close, type); }
	public static string GetParenContents(string text, int open, BracketType type) { return GetContents(text, open, type); }
	public static string GetParenContents(string text, int open, int close) { return GetContents(text, open, close); }
}

internal static partial class Brackets
{
	/// <summary>How many brackets of the type are open at position (in code, before it).</summary>
	public static int DepthAt(string text, int position, BracketType type)
	{
		int depth = 0;
		for (int index = 0; index < position && index < text.Length; index++)
		{
			depth += BracketAt(text, index, type);
			if (depth < 0)
				depth = 0;
		}
		return depth;
	}
}
