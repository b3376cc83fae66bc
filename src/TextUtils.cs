using System;

/// <summary>Plain text tests and edits of the main pass (no literal or word rules).</summary>
internal static class TextUtils
{
	/// <summary>The position of find in text ignoring case, or -1.</summary>
	public static int IndexOfIgnoreCase(string text, string find) => text.IndexOf(find, StringComparison.OrdinalIgnoreCase);

	/// <summary>The position of find in text (exact characters), or -1.</summary>
	public static int IndexOfOrdinal(string text, string find) => text.IndexOf(find, StringComparison.Ordinal);

	/// <summary>True when text contains find (exact characters).</summary>
	public static bool ContainsText(string text, string find) => IndexOfOrdinal(text, find) > -1;

	/// <summary>True when text ends with find (exact characters).</summary>
	public static bool EndsWithOrdinal(string text, string find) => text.EndsWith(find, StringComparison.Ordinal);

	/// <summary>True when the text without its leading white space starts with find (exact characters).</summary>
	public static bool StartsWithTrimmed(string text, string find) => text.TrimStart().StartsWith(find, StringComparison.Ordinal);

	/// <summary>True when the first character that is not white space is c.</summary>
	public static bool FirstCharIs(string text, char c)
	{
		string trimmed = text.TrimStart();
		return trimmed.Length > 0 && trimmed[0] == c;
	}

	/// <summary>True when the last character that is not white space is c.</summary>
	public static bool LastCharIs(string text, char c)
	{
		string trimmed = text.TrimEnd();
		return trimmed.Length > 0 && trimmed[trimmed.Length - 1] == c;
	}

	/// <summary>The text without any space.</summary>
	public static string RemoveSpaces(string text) => StringFunctions.RemoveSpaces(text);

	/// <summary>Replaces length characters at index with replacement.</summary>
	public static string ReplaceAt(string text, int index, int length, string replacement) => StringFunctions.ReplaceAt(text, index, length, replacement);

	/// <summary>The text with the character at index replaced by c.</summary>
	public static string SetCharAt(string text, int index, char c) => StringFunctions.ReplaceCharAt(text, index, c);
}
