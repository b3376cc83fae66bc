using System;
using System.Collections.Generic;

/// <summary>
/// Plain, case-sensitive text tests of the statement rewriters: starts/ends with, index of and
/// last index of, with no regard for string literals or words.
/// </summary>
internal static partial class _g1444
{
	/// <summary>The text without any white space.</summary>
	public static string Copyright_LorriVik_g1445(string text)
	{
		char[] result = new char[text.Length];
		int length = 0;
		foreach (char c in text)
		{
			if (!char.IsWhiteSpace(c))
				result[length++] = c;
		}
		return new string(result, 0, length);
	}

	/// <summary>True when text starts with the character.</summary>
	public static bool _g1446(string text, char c)
	{
		return text.Length > 0 && text[0] == c;
	}

	/// <summary>True when text ends with the character.</summary>
	public static bool _g1447(string text, char c)
	{
		return text.Length > 0 && text[text.Length - 1] == c;
	}

	/// <summary>True when text starts with find (exact case).</summary>
	public static bool _g1448(string text, string find)
	{
		return text.StartsWith(find, StringComparison.Ordinal);
	}

	/// <summary>True when text ends with find (exact case).</summary>
	public static bool _g1449(string text, string find)
	{
		return text.EndsWith(find, StringComparison.Ordinal);
	}

	/// <summary>The first position of find (exact case), or -1.</summary>
	public static int _g1451(string text, string find)
	{
		return text.IndexOf(find, StringComparison.Ordinal);
	}

	/// <summary>The first position of find at or after start (exact case), or -1.</summary>
	public static int _g1451(string text, string find, int start)
	{
		if (start >= text.Length)
			return -1;
		return text.IndexOf(find, Math.Max(start, 0), StringComparison.Ordinal);
	}

	/// <summary>
	/// The first position at or after start of any of the texts, or -1; found is the text that
	/// matched there (the longest, when several do).
	/// </summary>
	public static int _g1452(string text, int start, IEnumerable<string> finds, out string found)
	{
		found = "";
		for (int i = Math.Max(start, 0); i < text.Length; i++)
		{
			foreach (string find in finds)
			{
				if (find.Length > found.Length && string.CompareOrdinal(text, i, find, 0, find.Length) == 0)
					found = find;
			}
			if (found.Length > 0)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// The last position of find (exact case) where the match ends at or before start, or -1; a
	/// search repeated from the position found moves on to earlier matches.
	/// </summary>
	public static int _g1453(string text, string find, int start)
	{
		if (text.Length == 0 || start < 0)
			return -1;
		return text.LastIndexOf(find, Math.Min(start, text.Length - 1), StringComparison.Ordinal);
	}
}
