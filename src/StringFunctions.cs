using System;

/// <summary>
/// Plain text operations of the statement converters: ordinal searches that also look inside
/// string literals, and edits at a position.
/// </summary>
internal static partial class StringFunctions
{
	/// <summary>The first whole-word match of word, ignoring case and string literals, or -1.</summary>
	public static int WordIndex(string text, string word)
	{
		return StringTools.IndexOfWord(text, word, 0, false);
	}

	/// <summary>The first occurrence of find (exact case), or -1.</summary>
	public static int IndexOf(string text, string find) => _g1444._g1451(text, find);

	/// <summary>The first occurrence of find (exact case) at or after start, or -1.</summary>
	public static int IndexOf(string text, string find, int start) => TextSearch.IndexOf(text, find, start);

	/// <summary>The last occurrence of find (exact case) that lies within the first start + 1 characters, or -1.</summary>
	public static int LastIndexOf(string text, string find, int start) => _g1444._g1453(text, find, start);

	/// <summary>Replaces length characters at index with replacement.</summary>
	public static string ReplaceAt(string text, int index, int length, string replacement)
	{
		return text.Substring(0, index) + replacement + text.Substring(index + length);
	}

	public static string ReplaceAt(string text, int index, int length, char replacement)
	{
		return ReplaceAt(text, index, length, replacement.ToString());
	}

	/// <summary>Replaces the character at index.</summary>
	public static string ReplaceCharAt(string text, int index, char replacement)
	{
		return ReplaceAt(text, index, 1, replacement);
	}

	public static bool StartsWith(string text, char find) => _g1444._g1446(text, find);

	public static bool StartsWith(string text, string find) => _g1444._g1448(text, find);

	public static bool EndsWith(string text, char find) => _g1444._g1447(text, find);

	public static bool EndsWith(string text, string find) => _g1444._g1449(text, find);

	/// <summary>The text without its spaces.</summary>
	public static string RemoveSpaces(string text)
	{
		return text.Replace(" ", "");
	}
}
