using System;
using System.Text;

/// <summary>
/// Plain text tests and searches: exact (ordinal) matching, with no regard for string literals,
/// comments or word boundaries. They never throw for an empty text or a start past the end.
/// </summary>
internal static partial class TextSearch
{
	public static bool StartsWith(string text, char value) => _g1444._g1446(text, value);

	public static bool StartsWith(string text, string value) => _g1444._g1448(text, value);

	public static bool EndsWith(string text, char value) => _g1444._g1447(text, value);

	public static bool EndsWith(string text, string value) => _g1444._g1449(text, value);

	public static int IndexOf(string text, string value) => _g1444._g1451(text, value);

	/// <summary>The first match at or after start, or -1.</summary>
	public static int IndexOf(string text, string value, int start)
	{
		if (start < 0)
			start = 0;
		if (start > text.Length)
			return -1;
		return text.IndexOf(value, start, StringComparison.Ordinal);
	}

	/// <summary>The last match that lies wholly at or before start, or -1.</summary>
	public static int LastIndexOf(string text, string value, int start) => _g1444._g1453(text, value, start);

	/// <summary>text without any white space.</summary>
	public static string RemoveWhiteSpace(string text) => _g1444.Copyright_LorriVik_g1445(text);

	#region The same operations under the names other parts call them by

	public static bool StartsWithChar(string text, char value) { return StartsWith(text, value); }
	public static bool EndsWithChar(string text, char value) { return EndsWith(text, value); }
	public static bool BeginsWith(string text, string value) { return StartsWith(text, value); }
	public static int Find(string text, string value) { return IndexOf(text, value); }
	public static int Find(string text, string value, int start) { return IndexOf(text, value, start); }
	public static int FindLast(string text, string value, int start) { return LastIndexOf(text, value, start); }
	public static string RemoveWhitespace(string text) { return RemoveWhiteSpace(text); }
	public static string RemoveSpaces(string text) { return RemoveWhiteSpace(text); }
	public static bool StartsWithText(string text, string value) { return StartsWith(text, value); }
	public static bool EndsWithText(string text, string value) { return EndsWith(text, value); }

	#endregion
}
