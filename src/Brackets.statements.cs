/// <summary>The bracket searches under the names the statement converters of other versions call (as ParenHelper).</summary>
internal static partial class Brackets
{
	public static int FindCloseParen(string text, int open, BracketType type) { return FindClosing(text, open, type); }
	public static int FindOpenParen(string text, int close, BracketType type) { return FindOpening(text, close, type); }
	public static string GetParenContents(string text, int open, BracketType type) { return GetContents(text, open, type); }
	public static string GetParenContents(string text, int open, int close) { return GetContents(text, open, close); }
}
