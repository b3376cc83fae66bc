using System.Collections.Generic;
using System.Text;

/// <summary>
/// Text helpers of the main pass (LineConverter): searches and replacements that pass over string
/// literals, over the text searches of StringTools.
/// </summary>
internal static partial class StringUtils
{
	/// <summary>The indentation of the source line being converted.</summary>
	public static string CurrentIndent = "";

	/// <summary>The lines of the text, split at each line feed (a carriage return stays on its line).</summary>
	public static string[] SplitLines(string text) => StringAndCharUtilities.GetLines(text);

	/// <summary>The leading white space of the line.</summary>
	public static string GetIndent(string line) => StringTools.GetLeadingWhiteSpace(line);

	/// <summary>True when the two texts are equal, ignoring case.</summary>
	public static bool SameText(string first, string second) => string.Equals(first, second, System.StringComparison.OrdinalIgnoreCase);

	/// <summary>True when find stands at index (after white space, with skipWhiteSpace): a whole word unless partialWord.</summary>
	public static bool StartsWithToken(string text, int index, string find, bool skipWhiteSpace, bool partialWord, bool matchCase) => StringTools.StartsWithAt(text, index, find, skipWhiteSpace, partialWord, matchCase);

	/// <summary>True when the character stands at index (after white space, with skipWhiteSpace).</summary>
	public static bool StartsWithToken(string text, int index, char find, bool skipWhiteSpace) => StringTools.StartsWithAt(text, index, find, skipWhiteSpace);

	/// <summary>True when find ends at index (-1: the end of the text), before trailing white space with skipWhiteSpace.</summary>
	public static bool EndsWithText(string text, int index, string find, bool skipWhiteSpace, bool partialWord, bool matchCase) => StringTools.EndsWithAt(text, index, find, skipWhiteSpace, partialWord, matchCase);

	/// <summary>The first match of find at or after start outside string literals (a whole word unless partialWord), or -1.</summary>
	public static int IndexOfText(string text, string find, int start, bool partialWord, bool matchCase) => StringTools.IndexOfText(text, find, start, partialWord, matchCase);

	/// <summary>The first occurrence of the character at or after start outside string literals (a quote is found as such), or -1.</summary>
	public static int IndexOfText(string text, char find, int start) => StringTools.IndexOfText(text, find, start);

	/// <summary>The first whole-word match of word at or after start outside string literals, or -1.</summary>
	public static int IndexOfWord(string text, string word, int start, bool matchCase) => StringTools.IndexOfWord(text, word, start, matchCase);

	/// <summary>The last whole-word match of word that ends at or before start (-1: the end), outside string literals, or -1.</summary>
	public static int LastIndexOfWord(string text, string word, int start, bool matchCase) => StringTools.LastIndexOfText(text, word, start, matchCase);

	/// <summary>Replaces the whole word find (the first match, or every match) outside string literals.</summary>
	public static string ReplaceWord(string text, string find, string replacement, bool replaceAll, bool matchCase) => StringTools.ReplaceWord(text, find, replacement, replaceAll, matchCase);

	/// <summary>
	/// Replaces the first match of find: a whole word unless partialWord, outside string literals
	/// unless inLiterals.
	/// </summary>
	public static string ReplaceFirst(string text, string find, string replacement, bool partialWord, bool inLiterals, bool matchCase)
	{
		if (!inLiterals)
			return StringTools.ReplaceText(text, find, replacement, false, partialWord, matchCase);
		int index = text.IndexOf(find, matchCase ? System.StringComparison.Ordinal : System.StringComparison.OrdinalIgnoreCase);
		return index == -1 ? text : text.Substring(0, index) + replacement + text.Substring(index + find.Length);
	}

	/// <summary>The first character at or after position that is not white space, or '\0'.</summary>
	public static char NextNonSpaceChar(string text, int position) => StringTools.NextChar(text, position);

	/// <summary>The position of the quote that closes the string literal opened at quotePos, or -1.</summary>
	public static int FindStringEnd(string text, int quotePos) => StringTools.IndexOfClosingQuote(text, quotePos);

	/// <summary>Splits text at the separator outside string literals and brackets; trim trims each part.</summary>
	public static string[] SplitTopLevel(string text, char separator, bool trim) => StringTools.Split(text, separator, trim);

	/// <summary>The first line at or after index that is not blank, or "" when there is none.</summary>
	public static string NextLine(List<string> lines, int index)
	{
		int next = _g1036._g1068(lines, index);
		return next == -1 ? "" : lines[next];
	}

	/// <summary>Removes up to count columns of leading white space (a tab counts as one indentation level).</summary>
	public static string Unindent(string line, int count)
	{
		int removed = 0;
		int position = 0;
		while (position < line.Length && removed < count && (line[position] == ' ' || line[position] == '\t'))
		{
			removed += line[position] == '\t' ? Options.Formatting.IndentSize : 1;
			position++;
		}
		return line.Substring(position);
	}

	/// <summary>
	/// The line with its indentation written in the chosen style: tabs (Settings.LeadingWhiteSpaceTabs)
	/// or spaces, one level per indentation size.
	/// </summary>
	public static string NormalizeTabs(string line)
	{
		string indent = GetIndent(line);
		if (indent.Length == 0)
			return line;
		int size = Options.Formatting.IndentSize > 0 ? Options.Formatting.IndentSize : 4;
		int columns = 0;
		foreach (char c in indent)
			columns += c == '\t' ? size - columns % size : 1;
		string body = line.Substring(indent.Length);
		if (Settings.LeadingWhiteSpaceTabs)
			return new string('\t', columns / size) + new string(' ', columns % size) + body;
		return new string(' ', columns) + body;
	}
}
