using System;
using System.Text;

/// <summary>
/// Plain text tests and searches: exact (ordinal) matching, with no regard for string literals,
/// comments or word boundaries. They never throw for an empty text or a start past the end.
/// </summary>
internal static partial class TextSearch
{
	public static bool StartsWith(string text, char value)
	{
		return text.Length > 0 && text[0] == value;
	}

	public static bool StartsWith(string text, string value)
	{
		return text.StartsWith(value, StringComparison.Ordinal);
	}

	public static bool EndsWith(string text, char value)
	{
		return text.Length > 0 && text[text.Length - 1] == value;
	}

	public static bool EndsWith(string text, string value)
	{
		return text.EndsWith(value, StringComparison.Ordinal);
	}

	public static int IndexOf(string text, string value)
	{
		return text.IndexOf(value, StringComparison.Ordinal);
	}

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
	public static int LastIndexOf(string text, string value, int start)
	{
		if (start < 0 || text.Length == 0)
			return -1;
		if (start >= text.Length)
			start = text.Length - 1;
		return text.LastIndexOf(value, start, StringComparison.Ordinal);
	}

	/// <summary>text without any white space.</summary>
	public static string RemoveWhiteSpace(string text)
	{
		StringBuilder result = new StringBuilder(text.Length);
		foreach (char c in text)
		{
			if (!char.IsWhiteSpace(c))
				result.Append(c);
		}
		return result.ToString();
	}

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
