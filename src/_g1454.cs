using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Text utilities of the statement rewriters: searches that pass over string literals (and
/// comments), replacements, splitting at top level, indentation and character tests.
/// The flag pairs follow one order everywhere: partialWord lets a match run into a longer
/// identifier (by default a match whose first or last character is a letter, digit or '_' must
/// not touch another such character), matchCase asks for the exact case (by default case is
/// ignored, as Visual Basic does and as the lower-case keyword table needs).
/// </summary>
internal static partial class _g1454
{
	#region Scanning

	private const byte Code = 0;
	private const byte InString = 1;
	private const byte InComment = 2;

	/// <summary>
	/// Marks each character as code, string literal (quotes included, "" doubled inside) or
	/// comment (from the current comment marker to the end).
	/// </summary>
	private static byte[] Classify(string text)
	{
		byte[] kinds = new byte[text.Length];
		string marker = App.Copyright_LorriVik_g1;
		bool inString = false;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (inString)
			{
				kinds[i] = InString;
				if (c == '"')
				{
					if (i + 1 < text.Length && text[i + 1] == '"')
						kinds[++i] = InString;
					else
						inString = false;
				}
			}
			else if (c == '"')
			{
				kinds[i] = InString;
				inString = true;
			}
			else if (!string.IsNullOrEmpty(marker) && string.CompareOrdinal(text, i, marker, 0, marker.Length) == 0)
			{
				for (int j = i; j < text.Length; j++)
					kinds[j] = InComment;
				break;
			}
		}
		return kinds;
	}

	private static bool IsWordChar(char c)
	{
		return char.IsLetterOrDigit(c) || c == '_';
	}

	/// <summary>
	/// True when the match of length at index does not run into a longer identifier.
	/// </summary>
	private static bool IsWholeWord(string text, int index, int length)
	{
		if (length == 0)
			return true;
		if (IsWordChar(text[index]) && index > 0 && IsWordChar(text[index - 1]))
			return false;
		int end = index + length;
		if (IsWordChar(text[end - 1]) && end < text.Length && IsWordChar(text[end]))
			return false;
		return true;
	}

	private static bool MatchesAt(string text, int index, string find, bool partialWord, bool matchCase)
	{
		if (index < 0 || index + find.Length > text.Length)
			return false;
		if (string.Compare(text, index, find, 0, find.Length, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) != 0)
			return false;
		return partialWord || IsWholeWord(text, index, find.Length);
	}

	/// <summary>
	/// First match at or after start that begins in code; comments are searched too unless
	/// skipComments is set.
	/// </summary>
	private static int FindForward(string text, string find, int start, bool partialWord, bool matchCase, bool skipComments)
	{
		if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(find))
			return -1;
		if (start < 0)
			start = 0;
		byte[] kinds = Classify(text);
		for (int i = start; i <= text.Length - find.Length; i++)
		{
			if (kinds[i] == InString)
				continue;
			if (kinds[i] == InComment && skipComments)
				break;
			if (MatchesAt(text, i, find, partialWord, matchCase))
				return i;
		}
		return -1;
	}

	/// <summary>
	/// Last match that ends at or before start and begins in code, so a search repeated from the
	/// position found moves on to earlier matches.
	/// </summary>
	private static int FindBackward(string text, string find, int start, bool partialWord, bool matchCase, bool skipComments)
	{
		if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(find))
			return -1;
		byte[] kinds = Classify(text);
		for (int i = Math.Min(start - find.Length + 1, text.Length - find.Length); i >= 0; i--)
		{
			if (kinds[i] == InString || (kinds[i] == InComment && skipComments))
				continue;
			if (MatchesAt(text, i, find, partialWord, matchCase))
				return i;
		}
		return -1;
	}

	private static void ReplaceText(ref string text, string oldText, string newText, bool replaceAll, bool partialWord, bool matchCase)
	{
		int index = FindForward(text, oldText, 0, partialWord, matchCase, true);
		while (index > -1)
		{
			text = text.Substring(0, index) + newText + text.Substring(index + oldText.Length);
			if (!replaceAll)
				break;
			index = FindForward(text, oldText, index + newText.Length, partialWord, matchCase, true);
		}
	}

	#endregion

	/// <summary>The line break written between output lines.</summary>
	public static string _g1459 => "\r\n";

	/// <summary>The leading white space of the line.</summary>
	public static string _g1461(string line)
	{
		int i = 0;
		while (i < line.Length && char.IsWhiteSpace(line[i]))
			i++;
		return line.Substring(0, i);
	}

	/// <summary>One indentation level, the indentation given to a member written at type level.</summary>
	public static string _g1462 => Copyright_LorriVik_g1540._g1564;

	/// <summary>Splits text into its lines.</summary>
	public static string[] _g1463(string text)
	{
		return text.Replace("\r\n", "\n").Split('\n');
	}

	/// <summary>Equality ignoring case.</summary>
	public static bool Copyright_LorriVik_g1465(string first, string second)
	{
		return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
	}
	public static bool ElvaLin_g1465(string first, string second) => Copyright_LorriVik_g1465(first, second);
	public static bool Copyright_CalnoTia_Solutions_g1465(string first, string second) => Copyright_LorriVik_g1465(first, second);

	/// <summary>True when text starts with the word (or words) find.</summary>
	public static bool _g1466(string text, string find, bool partialWord, bool matchCase)
	{
		return MatchesAt(text, 0, find, partialWord, matchCase);
	}
	public static bool _g1466(string text, string find) => _g1466(text, find, false, false);

	/// <summary>True when text ends with the word (or words) find.</summary>
	public static bool _g1467(string text, string find, bool partialWord, bool matchCase)
	{
		return MatchesAt(text, text.Length - find.Length, find, partialWord, matchCase);
	}

	/// <summary>True for a C# character literal such as 'x' or '\n'.</summary>
	public static bool _g1468(string text)
	{
		return text.Length >= 3 && text[0] == '\'' && text[text.Length - 1] == '\'' && (text.Length == 3 || text[1] == '\\');
	}

	/// <summary>True for a string literal of one character, such as "x" or """".</summary>
	public static bool _g1469(string text)
	{
		return _g1471(text) && (text.Length == 3 || text == "\"\"\"\"");
	}

	/// <summary>True when the whole text is one string literal.</summary>
	public static bool _g1471(string text)
	{
		if (text.Length < 2 || text[0] != '"' || text[text.Length - 1] != '"')
			return false;
		return StringTools.IndexOfClosingQuote(text, 0) == text.Length - 1;
	}

	/// <summary>The text with its first letter in upper case, as Visual Basic writes keywords.</summary>
	public static string _g1474(string text)
	{
		if (text.Length == 0)
			return text;
		return char.ToUpperInvariant(text[0]) + text.Substring(1);
	}

	/// <summary>
	/// The position of the opening quote of the string literal that ends with the last character
	/// of text, or -1.
	/// </summary>
	public static int _g1483(string text)
	{
		int start = -1;
		bool inString = false;
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] != '"')
				continue;
			if (!inString)
			{
				inString = true;
				start = i;
			}
			else if (i + 1 < text.Length && text[i + 1] == '"')
				i++;
			else
			{
				inString = false;
				if (i == text.Length - 1)
					return start;
			}
		}
		return -1;
	}

	/// <summary>Replaces length characters at start with newText.</summary>
	public static void _g1484(ref string text, int start, int length, string newText)
	{
		text = text.Substring(0, start) + newText + text.Substring(start + length);
	}

	/// <summary>
	/// Replaces oldText with newText outside string literals and comments: every match or only
	/// the first.
	/// </summary>
	public static void Copyright_LorriVik_g1485(ref string text, string oldText, string newText, bool replaceAll, bool partialWord, bool matchCase)
	{
		ReplaceText(ref text, oldText, newText, replaceAll, partialWord, matchCase);
	}

	/// <summary>Replaces the keyword or name oldText, as a whole word, with newText.</summary>
	public static void _g1486(ref string text, string oldText, string newText, bool replaceAll, bool partialWord, bool matchCase)
	{
		ReplaceText(ref text, oldText, newText, replaceAll, false, matchCase);
	}

	/// <summary>
	/// Splits text at the separator where it stands outside string literals and brackets;
	/// trim trims each part.
	/// </summary>
	public static string[] _g1489(string text, char separator, bool trim)
	{
		List<string> parts = new List<string>();
		byte[] kinds = Classify(text);
		int depth = 0;
		int partStart = 0;
		for (int i = 0; i < text.Length; i++)
		{
			if (kinds[i] != Code)
				continue;
			char c = text[i];
			if (c == '(' || c == '[' || c == '{')
				depth++;
			else if ((c == ')' || c == ']' || c == '}') && depth > 0)
				depth--;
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
				parts[i] = parts[i].Trim();
		}
		return parts.ToArray();
	}

	/// <summary>
	/// The first match of the word find at or after start, outside string literals (comments are
	/// searched too).
	/// </summary>
	public static int Copyright_LorriVik_g1490(string text, string find, int start, bool partialWord, bool matchCase)
	{
		return FindForward(text, find, start, partialWord, matchCase, false);
	}
	public static int Copyright_LorriVik_g1490(string text, string find, int start) => Copyright_LorriVik_g1490(text, find, start, false, false);
	public static int Copyright_LorriVik_g1490(string text, char find, int start) => FindForward(text, find.ToString(), start, true, true, false);
	public static int ElvaLin_g1490(string text, string find, int start) => Copyright_LorriVik_g1490(text, find, start);
	public static int Copyright_CalnoTia_Solutions_g1490(string text, string find, int start, bool partialWord, bool matchCase) => Copyright_LorriVik_g1490(text, find, start, partialWord, matchCase);
	public static int Copyright_CalnoTia_Solutions_g1490(string text, char find, int start) => Copyright_LorriVik_g1490(text, find, start);

	/// <summary>The first match at or after start that is outside string literals and comments.</summary>
	public static int _g1491(string text, string find, int start, bool partialWord, bool matchCase)
	{
		return FindForward(text, find, start, partialWord, matchCase, true);
	}

	/// <summary>Collapses runs of spaces outside string literals to one space.</summary>
	public static void _g1493(ref string text)
	{
		string indentation = _g1461(text);
		byte[] kinds = Classify(text);
		StringBuilder result = new StringBuilder(indentation);
		for (int i = indentation.Length; i < text.Length; i++)
		{
			if (text[i] == ' ' && kinds[i] == Code && text[i - 1] == ' ' && kinds[i - 1] == Code && result.Length > indentation.Length)
				continue;
			result.Append(text[i]);
		}
		text = result.ToString();
	}

	/// <summary>The last match of the word find ending at or before start, outside string literals.</summary>
	public static int _g1494(string text, string find, int start, bool partialWord, bool matchCase)
	{
		return FindBackward(text, find, start, partialWord, matchCase, false);
	}
	public static int _g1494(string text, string find, int start) => _g1494(text, find, start, false, false);
	public static int _g1494(string text, char find, int start) => FindBackward(text, find.ToString(), start, true, true, false);

	/// <summary>The last match ending at or before start, outside string literals and comments.</summary>
	public static int Copyright_LorriVik_g1495(string text, string find, int start, bool partialWord, bool matchCase)
	{
		return FindBackward(text, find, start, partialWord, matchCase, true);
	}

	/// <summary>True when the character at index belongs to a string literal.</summary>
	public static bool _g1497(string text, int index)
	{
		if (index < 0 || index >= text.Length)
			return false;
		return Classify(text)[index] == InString;
	}

	/// <summary>
	/// Counts the character outside string literals; topLevelOnly counts only those outside
	/// brackets.
	/// </summary>
	public static int _g1504(string text, char find, bool topLevelOnly)
	{
		byte[] kinds = Classify(text);
		int count = 0;
		int depth = 0;
		for (int i = 0; i < text.Length; i++)
		{
			if (kinds[i] != Code)
				continue;
			char c = text[i];
			if (c == find && (!topLevelOnly || depth == 0))
				count++;
			if (c == '(' || c == '[' || c == '{')
				depth++;
			else if ((c == ')' || c == ']' || c == '}') && depth > 0)
				depth--;
		}
		return count;
	}

	/// <summary>The first character at or after index that is not white space, or '\0'.</summary>
	public static char _g1506(string text, int index)
	{
		for (int i = Math.Max(index, 0); i < text.Length; i++)
		{
			if (!char.IsWhiteSpace(text[i]))
				return text[i];
		}
		return '\0';
	}

	/// <summary>The last character at or before index that is not white space, or '\0'.</summary>
	public static char _g1508(string text, int index)
	{
		for (int i = Math.Min(index, text.Length - 1); i >= 0; i--)
		{
			if (!char.IsWhiteSpace(text[i]))
				return text[i];
		}
		return '\0';
	}

	/// <summary>
	/// The last token of the text: the trailing name or number, with any type character
	/// (%, &amp;, @, !, #, $) that follows it.
	/// </summary>
	public static string _g1512(string text)
	{
		string trimmed = text.TrimEnd();
		int end = trimmed.Length;
		int start = end;
		while (start > 0 && "%&@!#$".IndexOf(trimmed[start - 1]) > -1)
			start--;
		while (start > 0 && IsWordChar(trimmed[start - 1]))
			start--;
		return trimmed.Substring(start, end - start);
	}

	/// <summary>The indentation of the nearest non-blank line at or before index.</summary>
	public static string Copyright_LorriVik_g1515(List<string> lines, int index)
	{
		for (int i = Math.Min(index, lines.Count - 1); i >= 0; i--)
		{
			if (lines[i].Trim().Length > 0)
				return _g1461(lines[i]);
		}
		return "";
	}

	/// <summary>The indentation of the nearest non-blank line at or after index.</summary>
	public static string _g1516(List<string> lines, int index)
	{
		for (int i = Math.Max(index, 0); i < lines.Count; i++)
		{
			if (lines[i].Trim().Length > 0)
				return _g1461(lines[i]);
		}
		return "";
	}

	/// <summary>The indentation with each tab written as one indentation level.</summary>
	public static string _g1518(string indentation)
	{
		return indentation.Replace("\t", Copyright_LorriVik_g1540._g1564);
	}

	/// <summary>Gives a line that starts with oldIndent the indentation newIndent instead.</summary>
	public static void _g1519(ref string line, string oldIndent, string newIndent)
	{
		if (line.StartsWith(oldIndent, StringComparison.Ordinal))
			line = newIndent + line.Substring(oldIndent.Length);
	}

	/// <summary>Removes up to count characters of leading white space.</summary>
	public static void _g1521(ref string line, int count)
	{
		int i = 0;
		while (i < count && i < line.Length && char.IsWhiteSpace(line[i]))
			i++;
		line = line.Substring(i);
	}
}
