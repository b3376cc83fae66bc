using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Text searches and replacements of the statement converters. Matches begin outside string
/// literals ("..." with "" for a quote inside). The flags come in one order everywhere:
/// skipWhiteSpace moves the start position over white space first, partialWord lets a match run
/// into a longer identifier (by default a match whose first or last character is a letter, digit
/// or '_' must not touch another such character), matchCase asks for the exact case (by default
/// case is ignored, as Visual Basic does); replaceAll replaces every match and not only the first.
/// </summary>
internal static partial class StringTools
{
	/// <summary>True for each character that lies inside a string literal, its quotes included.</summary>
	internal static bool[] LiteralMap(string text)
	{
		bool[] inLiteral = new bool[text.Length];
		bool inside = false;
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == '"')
			{
				if (inside && i + 1 < text.Length && text[i + 1] == '"')
				{
					inLiteral[i] = true;
					inLiteral[i + 1] = true;
					i++;
					continue;
				}
				inLiteral[i] = true;
				inside = !inside;
				continue;
			}
			inLiteral[i] = inside;
		}
		return inLiteral;
	}

	/// <summary>True when the match of length at index does not run into a longer identifier.</summary>
	private static bool IsWholeWord(string text, int index, int length)
	{
		if (length == 0)
		{
			return true;
		}
		if (Identifiers.IsIdentifierChar(text[index]) && index > 0 && Identifiers.IsIdentifierChar(text[index - 1]))
		{
			return false;
		}
		int last = index + length - 1;
		if (Identifiers.IsIdentifierChar(text[last]) && last + 1 < text.Length && Identifiers.IsIdentifierChar(text[last + 1]))
		{
			return false;
		}
		return true;
	}

	private static bool MatchesAt(string text, int index, string find, bool partialWord, bool matchCase)
	{
		if (index < 0 || index + find.Length > text.Length)
		{
			return false;
		}
		if (string.Compare(text, index, find, 0, find.Length, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) != 0)
		{
			return false;
		}
		return partialWord || IsWholeWord(text, index, find.Length);
	}

	/// <summary>The first match of find at or after start that begins outside string literals, or -1.</summary>
	public static int IndexOfText(string text, string find, int start, bool partialWord, bool matchCase)
	{
		if (find.Length == 0 || text.Length < find.Length)
		{
			return -1;
		}
		if (start < 0)
		{
			start = 0;
		}
		bool[] inLiteral = LiteralMap(text);
		for (int i = start; i <= text.Length - find.Length; i++)
		{
			if ((!inLiteral[i] || find[0] == '"' && text[i] == '"') && MatchesAt(text, i, find, partialWord, matchCase))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>The first occurrence of the character at or after start, outside string literals, or -1.</summary>
	public static int IndexOfText(string text, char find, int start)
	{
		return IndexOfText(text, find.ToString(), start, true, true);
	}

	/// <summary>The first whole-word match of word at or after start, outside string literals, or -1.</summary>
	public static int IndexOfWord(string text, string word, int start, bool matchCase)
	{
		return IndexOfText(text, word, start, false, matchCase);
	}

	/// <summary>
	/// The last whole-word match of find that ends at or before start (-1: the end of the text),
	/// outside string literals, or -1.
	/// </summary>
	public static int LastIndexOfText(string text, string find, int start, bool matchCase)
	{
		if (find.Length == 0 || text.Length < find.Length)
		{
			return -1;
		}
		if (start < 0 || start >= text.Length)
		{
			start = text.Length - 1;
		}
		bool[] inLiteral = LiteralMap(text);
		for (int i = start - find.Length + 1; i >= 0; i--)
		{
			if (!inLiteral[i] && MatchesAt(text, i, find, false, matchCase))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>Replaces the first match of find (or every match) outside string literals.</summary>
	public static string ReplaceText(string text, string find, string replacement, bool replaceAll, bool partialWord, bool matchCase)
	{
		if (find.Length == 0)
		{
			return text;
		}
		int index = IndexOfText(text, find, 0, partialWord, matchCase);
		while (index > -1)
		{
			text = text.Substring(0, index) + replacement + text.Substring(index + find.Length);
			if (!replaceAll)
			{
				break;
			}
			index = IndexOfText(text, find, index + replacement.Length, partialWord, matchCase);
		}
		return text;
	}

	/// <summary>Replaces the whole word find (the first match, or every match) outside string literals.</summary>
	public static string ReplaceWord(string text, string find, string replacement, bool replaceAll, bool matchCase)
	{
		return ReplaceText(text, find, replacement, replaceAll, false, matchCase);
	}

	/// <summary>Replaces every whole word find outside string literals that is no member access (not after '.').</summary>
	public static string ReplaceWordOutsideMemberAccess(string text, string find, string replacement, bool matchCase)
	{
		int index = -1;
		while ((index = IndexOfWord(text, find, index + 1, matchCase)) > -1)
		{
			if (index == 0 || text[index - 1] != '.')
			{
				text = StringFunctions.ReplaceAt(text, index, find.Length, replacement);
				index += replacement.Length - 1;
			}
		}
		return text;
	}

	/// <summary>True when find stands at index (after white space, with skipWhiteSpace).</summary>
	public static bool StartsWithAt(string text, int index, string find, bool skipWhiteSpace, bool partialWord, bool matchCase)
	{
		if (index < 0)
		{
			index = 0;
		}
		if (skipWhiteSpace)
		{
			while (index < text.Length && char.IsWhiteSpace(text[index]))
			{
				index++;
			}
		}
		if (index + find.Length > text.Length || string.Compare(text, index, find, 0, find.Length, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) != 0)
		{
			return false;
		}
		int after = index + find.Length;
		return partialWord || find.Length == 0 || !Identifiers.IsIdentifierChar(find[find.Length - 1]) || after >= text.Length || !Identifiers.IsIdentifierChar(text[after]);
	}

	/// <summary>True when the character stands at index (after white space, with skipWhiteSpace).</summary>
	public static bool StartsWithAt(string text, int index, char find, bool skipWhiteSpace)
	{
		return StartsWithAt(text, index, find.ToString(), skipWhiteSpace, true, true);
	}

	/// <summary>
	/// True when find ends at index (-1: the end of the text), before trailing white space with
	/// skipWhiteSpace.
	/// </summary>
	public static bool EndsWithAt(string text, int index, string find, bool skipWhiteSpace, bool partialWord, bool matchCase)
	{
		if (index < 0 || index >= text.Length)
		{
			index = text.Length - 1;
		}
		if (skipWhiteSpace)
		{
			while (index >= 0 && char.IsWhiteSpace(text[index]))
			{
				index--;
			}
		}
		int start = index - find.Length + 1;
		if (start < 0 || string.Compare(text, start, find, 0, find.Length, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) != 0)
		{
			return false;
		}
		return partialWord || find.Length == 0 || !Identifiers.IsIdentifierChar(find[0]) || start == 0 || !Identifiers.IsIdentifierChar(text[start - 1]);
	}

	/// <summary>True when text starts with find, ignoring case.</summary>
	public static bool BeginsWith(string text, string find)
	{
		return text.StartsWith(find, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>The first character at or after index that is not white space, or '\0'.</summary>
	public static char NextChar(string text, int index) => _g1454._g1506(text, index);

	/// <summary>The last character at or before index that is not white space, or '\0'.</summary>
	public static char PreviousChar(string text, int index) => _g1454._g1508(text, index);

	/// <summary>
	/// Splits text at the separator where it stands outside string literals and brackets; trim
	/// trims each part.
	/// </summary>
	public static string[] Split(string text, char separator, bool trim)
	{
		List<string> parts = new List<string>();
		bool[] inLiteral = LiteralMap(text);
		int depth = 0;
		int partStart = 0;
		for (int i = 0; i < text.Length; i++)
		{
			if (inLiteral[i])
			{
				continue;
			}
			char c = text[i];
			if (c == '(' || c == '[' || c == '{')
			{
				depth++;
			}
			else if (c == ')' || c == ']' || c == '}')
			{
				depth--;
			}
			else if (c == separator && depth == 0)
			{
				parts.Add(text.Substring(partStart, i - partStart));
				partStart = i + 1;
			}
		}
		parts.Add(text.Substring(partStart));
		if (trim)
		{
			for (int i = 0; i < parts.Count; i++)
			{
				parts[i] = parts[i].Trim();
			}
		}
		return parts.ToArray();
	}

	/// <summary>The leading white space of the line.</summary>
	public static string GetLeadingWhiteSpace(string line) => _g1454._g1461(line);

	/// <summary>True when every character of text is one of chars.</summary>
	public static bool ConsistsOf(string text, string chars)
	{
		foreach (char c in text)
		{
			if (chars.IndexOf(c) == -1)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>The position of the quote that closes the string literal opened at quoteIndex, or -1.</summary>
	public static int IndexOfClosingQuote(string text, int quoteIndex)
	{
		for (int i = quoteIndex + 1; i < text.Length; i++)
		{
			if (text[i] == '"')
			{
				if (i + 1 < text.Length && text[i + 1] == '"')
				{
					i++;
					continue;
				}
				return i;
			}
		}
		return -1;
	}

	/// <summary>The text repeated count times.</summary>
	public static string DupeString(int count, string text)
	{
		StringBuilder result = new StringBuilder();
		for (int i = 0; i < count; i++)
		{
			result.Append(text);
		}
		return result.ToString();
	}

	/// <summary>Collapses runs of spaces outside string literals to one space.</summary>
	public static void RemoveExtraSpaces(ref string text)
	{
		bool[] inLiteral = LiteralMap(text);
		StringBuilder result = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == ' ' && !inLiteral[i] && i > 0 && text[i - 1] == ' ' && !inLiteral[i - 1])
			{
				continue;
			}
			result.Append(text[i]);
		}
		text = result.ToString();
	}

	/// <summary>count levels of indentation.</summary>
	public static string Indent(int count)
	{
		return DupeString(count, ConversionConstants.Indent);
	}

	/// <summary>How often the character occurs outside string literals.</summary>
	public static int CountOf(string text, char find)
	{
		bool[] inLiteral = LiteralMap(text);
		int count = 0;
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == find && !inLiteral[i])
			{
				count++;
			}
		}
		return count;
	}
}
