// The string extensions HostedConversion (_dbdd87860811419b83c449d8f31d9f1c.cs) calls, over the
// text and bracket library.

internal static partial class StringFunctions
{
	/// <summary>The leading white space of the text.</summary>
	public static string LeadingWhiteSpace(string text) { return StringAndCharUtilities.GetIndentation(text); }

	/// <summary>The bracket that closes the bracket of the type at (or first after) open, or -1.</summary>
	public static int IndexOfCloseParen(this string text, int open, BracketType type) { return Brackets.FindClosing(text, open, type); }

	/// <summary>The number of round brackets open at position: 1 inside "if (...)" but outside nested calls.</summary>
	public static int PairCount(this string text, int position) { return Brackets.DepthAt(text, position, BracketType.Round); }

	/// <summary>The first occurrence of the character at or after start outside string literals and comments, or -1.</summary>
	public static int IndexOfNotInQuotes(this string text, char value, int start) { return StringAndCharUtilities.FindNonComment(text, value, start); }

	/// <summary>The text between the brackets at open and close.</summary>
	public static string TextBetween(this string text, int open, int close) { return Brackets.GetContents(text, open, close); }

	/// <summary>The parts of the text between the separators outside string literals and brackets.</summary>
	public static string[] SplitNotInQuotes(this string text, char separator, bool caseSensitive) { return StringAndCharUtilities.Split(text, separator, caseSensitive); }
}
