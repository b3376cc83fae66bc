using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Visual Basic aware text search and replace. A search or replace acts on code only: text inside
/// a string literal and text after the comment marker of the code being worked on
/// (App.Copyright_LorriVik_g1) are skipped. The opening quote of a literal and the comment marker
/// itself count as code, so a search for them finds them. Matching ignores case unless
/// caseSensitive is set, because Visual Basic ignores case. A word search (partial false) only
/// accepts a match that does not run into an identifier character on either side.
/// </summary>
internal static partial class StringAndCharUtilities
{
	/// <summary>The line break the converter writes between lines.</summary>
	public const string LineBreak = "\r\n";

	/// <summary>
	/// Put in front of a line made by splitting a declaration or a comma list, so the line can be
	/// told apart from one that was in the source.
	/// </summary>
	public const string SplitStatementPrefix = "DorbevoSplitStatement";

	#region Layout of a line

	/// <summary>
	/// Which characters of a text are string literal text and which are comment text. A literal
	/// runs from a quote to the next quote that is not doubled (the closing quote belongs to the
	/// literal, the opening one does not). A comment runs from just after the comment marker to
	/// the end of its line.
	/// </summary>
	internal sealed class Layout
	{
		public readonly string Text;
		public readonly string Marker;
		public readonly bool[] InLiteral;
		public readonly bool[] InComment;
		/// <summary>For each literal character, the position of the literal's opening quote.</summary>
		public readonly int[] LiteralStart;
		/// <summary>For each opening quote, the position of its closing quote, or -1.</summary>
		public readonly int[] Close;

		public Layout(string text)
		{
			Text = text;
			Marker = App.Copyright_LorriVik_g1;
			InLiteral = new bool[text.Length];
			InComment = new bool[text.Length];
			LiteralStart = new int[text.Length];
			Close = new int[text.Length];
			string marker = Marker;
			int position = 0;
			while (position < text.Length)
			{
				char c = text[position];
				if (c == '"')
				{
					int open = position;
					Close[open] = -1;
					position++;
					while (position < text.Length)
					{
						InLiteral[position] = true;
						LiteralStart[position] = open;
						if (text[position] == '"')
						{
							if (position + 1 < text.Length && text[position + 1] == '"')
							{
								position++;
								InLiteral[position] = true;
								LiteralStart[position] = open;
							}
							else
							{
								Close[open] = position;
								break;
							}
						}
						position++;
					}
					position++;
				}
				else if (marker.Length > 0 && string.CompareOrdinal(text, position, marker, 0, marker.Length) == 0)
				{
					position += marker.Length;
					while (position < text.Length && text[position] != '\r' && text[position] != '\n')
					{
						InComment[position] = true;
						position++;
					}
				}
				else
				{
					position++;
				}
			}
		}

		public bool IsCode(int position)
		{
			return position >= 0 && position < InLiteral.Length && !InLiteral[position] && !InComment[position];
		}

		/// <summary>Where the comment of the text starts, or the text's length when it has none.</summary>
		public int CommentStart
		{
			get
			{
				int position = Array.IndexOf(InComment, true);
				return position < 0 ? Text.Length : position;
			}
		}
	}

	/// <summary>The last layout made, reused while the same text is searched again.</summary>
	[ThreadStatic] private static Layout layout;

	private static Layout GetLayout(string text)
	{
		Layout current = layout;
		if (current == null || current.Marker != App.Copyright_LorriVik_g1 || !string.Equals(current.Text, text, StringComparison.Ordinal))
		{
			current = new Layout(text);
			layout = current;
		}
		return current;
	}

	/// <summary>The layout of text (which characters are literal or comment text), kept for the searches on it that follow.</summary>
	internal static Layout AnalyzeLine(string text)
	{
		return GetLayout(text);
	}

	/// <summary>The layout the searches reuse; setting it makes them use that layout for its text.</summary>
	internal static Layout CurrentLayout
	{
		get { return layout; }
		set { layout = value; }
	}

	/// <summary>True when position is inside a string literal (the closing quote included).</summary>
	public static bool IsInsideStringLiteral(string text, int position)
	{
		return position >= 0 && position < text.Length && GetLayout(text).InLiteral[position];
	}

	public static bool IsInsideStringOrComment(string text, int position)
	{
		if (position < 0 || position >= text.Length)
			return false;
		Layout info = GetLayout(text);
		return info.InLiteral[position] || info.InComment[position];
	}

	/// <summary>The opening quote of the first string literal in code, or -1.</summary>
	public static int FindStringLiteralStart(string text)
	{
		return FindNonComment(text, '"', 0);
	}

	/// <summary>
	/// The closing quote of the string literal that position lies in or opens, or -1 when that
	/// literal does not close in the text or position is not in a literal.
	/// </summary>
	public static int FindStringLiteralEnd(string text, int position)
	{
		if (position < 0 || position >= text.Length)
			return -1;
		Layout info = GetLayout(text);
		if (info.InLiteral[position])
			return info.Close[info.LiteralStart[position]];
		if (text[position] == '"' && info.IsCode(position))
			return info.Close[position];
		return -1;
	}

	#endregion

	#region Search

	private static StringComparison Comparison(bool caseSensitive)
	{
		return caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
	}

	/// <summary>
	/// Identifier characters for word boundaries. '@' and '#' count too, so "@class" holds no word
	/// "class" and the directive "#Else" no word "Else".
	/// </summary>
	private static bool IsWordChar(char c)
	{
		return Identifiers.IsIdentifierChar(c) || c == '@' || c == '#';
	}

	/// <summary>
	/// True when the match of length characters at position does not run into an identifier
	/// character: a match edge that is itself an identifier character needs a non-identifier
	/// character (or the end of the text) beside it.
	/// </summary>
	private static bool IsWholeWord(string text, int position, int length)
	{
		if (length == 0)
			return false;
		if (IsWordChar(text[position]) && position > 0 && IsWordChar(text[position - 1]))
			return false;
		int end = position + length;
		if (IsWordChar(text[end - 1]) && end < text.Length && IsWordChar(text[end]))
			return false;
		return true;
	}

	/// <summary>The first code position at or after start holding value, or -1.</summary>
	public static int FindNonComment(string text, char value, int start)
	{
		Layout info = GetLayout(text);
		for (int position = Math.Max(start, 0); position < text.Length; position++)
		{
			if (text[position] == value && info.IsCode(position))
				return position;
		}
		return -1;
	}

	/// <summary>
	/// The first code position at or after start where find matches, or -1. With partial false
	/// the match must be a whole word.
	/// </summary>
	public static int FindNonComment(string text, string find, int start, bool partial, bool caseSensitive)
	{
		if (find.Length == 0)
			return -1;
		Layout info = GetLayout(text);
		StringComparison comparison = Comparison(caseSensitive);
		int position = Math.Max(start, 0);
		while (position <= text.Length - find.Length && (position = text.IndexOf(find, position, comparison)) > -1)
		{
			if (info.IsCode(position) && (partial || IsWholeWord(text, position, find.Length)))
				return position;
			position++;
		}
		return -1;
	}

	/// <summary>The same search as FindNonComment: keywords are found as words in code.</summary>
	public static int IndexOfKeyword(string text, string keyword, int start, bool partial, bool caseSensitive)
	{
		return FindNonComment(text, keyword, start, partial, caseSensitive);
	}

	/// <summary>The last code position at or before start holding value, or -1.</summary>
	public static int LastIndexOfNonComment(string text, char value, int start)
	{
		Layout info = GetLayout(text);
		for (int position = Math.Min(start, text.Length - 1); position >= 0; position--)
		{
			if (text[position] == value && info.IsCode(position))
				return position;
		}
		return -1;
	}

	/// <summary>
	/// The last code position where find matches and that starts at or before start, or -1.
	/// </summary>
	public static int LastIndexOfNonComment(string text, string find, int start, bool partial, bool caseSensitive)
	{
		if (find.Length == 0)
			return -1;
		Layout info = GetLayout(text);
		StringComparison comparison = Comparison(caseSensitive);
		for (int position = Math.Min(start, text.Length - find.Length); position >= 0; position--)
		{
			if (string.Compare(text, position, find, 0, find.Length, comparison) == 0 && info.IsCode(position) && (partial || IsWholeWord(text, position, find.Length)))
				return position;
		}
		return -1;
	}

	public static int LastIndexOfKeyword(string text, string keyword, int start, bool partial, bool caseSensitive)
	{
		return LastIndexOfNonComment(text, keyword, start, partial, caseSensitive);
	}

	/// <summary>True when text starts with word (after no white space), as a whole word unless partial.</summary>
	public static bool StartsWithWord(string text, string word, bool partial, bool caseSensitive)
	{
		return word.Length > 0 && text.Length >= word.Length && string.Compare(text, 0, word, 0, word.Length, Comparison(caseSensitive)) == 0
			&& (partial || IsWholeWord(text, 0, word.Length));
	}

	/// <summary>True when text ends with word in code, as a whole word unless partial.</summary>
	public static bool EndsWithWord(string text, string word, bool partial, bool caseSensitive)
	{
		int position = text.Length - word.Length;
		return word.Length > 0 && position >= 0 && string.Compare(text, position, word, 0, word.Length, Comparison(caseSensitive)) == 0
			&& GetLayout(text).IsCode(position) && (partial || IsWholeWord(text, position, word.Length));
	}

	/// <summary>Visual Basic equality: the texts match, ignoring case.</summary>
	public static bool IsEqual(string first, string second) => _g1454.Copyright_LorriVik_g1465(first, second);

	/// <summary>
	/// Counts the code matches of find. Matches do not overlap unless overlapping is set.
	/// </summary>
	public static int CountNonComment(string text, string find, bool overlapping, bool partial, bool caseSensitive)
	{
		int count = 0;
		int position = 0;
		while ((position = FindNonComment(text, find, position, partial, caseSensitive)) > -1)
		{
			count++;
			position += overlapping ? 1 : find.Length;
		}
		return count;
	}

	/// <summary>Counts value in code; a letter is matched in either case unless caseSensitive.</summary>
	public static int CountNonCommentChar(string text, char value, bool caseSensitive)
	{
		Layout info = GetLayout(text);
		int count = 0;
		for (int position = 0; position < text.Length; position++)
		{
			if (info.IsCode(position) && SameChar(text[position], value, caseSensitive))
				count++;
		}
		return count;
	}

	private static bool SameChar(char first, char second, bool caseSensitive)
	{
		return first == second || !caseSensitive && char.ToUpperInvariant(first) == char.ToUpperInvariant(second);
	}

	/// <summary>The first character at or after position that is not white space, or '\0'.</summary>
	public static char NextNonSpaceChar(string text, int position) => _g1454._g1506(text, position);

	/// <summary>The first character at or before position that is not white space, or '\0'.</summary>
	public static char PreviousNonSpaceChar(string text, int position) => _g1454._g1508(text, position);

	/// <summary>True for a Visual Basic Char literal such as "a"c.</summary>
	public static bool IsCharLiteral(string text)
	{
		text = text.Trim();
		return text.Length >= 3 && text[0] == '"' && (text[text.Length - 1] == 'c' || text[text.Length - 1] == 'C') && text[text.Length - 2] == '"'
			&& FindStringLiteralEnd(text, 0) == text.Length - 2;
	}

	#endregion

	#region Replace

	/// <summary>Replaces length characters at start with replacement.</summary>
	public static void Replace(ref string text, int start, int length, string replacement) => _g1454._g1484(ref text, start, length, replacement);

	/// <summary>
	/// Replaces the code matches of find: the first one, or every one with replaceAll. With partial
	/// false only whole-word matches are replaced.
	/// </summary>
	public static void Replace(ref string text, string find, string replacement, bool replaceAll, bool partial, bool caseSensitive)
	{
		int position = 0;
		while ((position = FindNonComment(text, find, position, partial, caseSensitive)) > -1)
		{
			Replace(ref text, position, find.Length, replacement);
			if (!replaceAll)
				return;
			position += replacement.Length;
		}
	}

	/// <summary>The same replace as Replace: keywords are replaced as words in code.</summary>
	public static void ReplaceKeyword(ref string text, string find, string replacement, bool replaceAll, bool partial, bool caseSensitive)
	{
		Replace(ref text, find, replacement, replaceAll, partial, caseSensitive);
	}

	#endregion

	#region Lines and white space

	/// <summary>The lines of text, split at each line feed; a carriage return stays on its line.</summary>
	public static string[] GetLines(string text)
	{
		return text.Split('\n');
	}

	/// <summary>The leading white space of text.</summary>
	public static string GetIndentation(string text) => _g1454._g1461(text);

	public static string TrimLeadingWhiteSpace(string text)
	{
		return text.TrimStart();
	}

	/// <summary>
	/// Turns each run of white space in code after the indentation into one space. Literals,
	/// comments and the indentation keep their white space.
	/// </summary>
	public static void CollapseWhiteSpace(ref string text)
	{
		string indentation = GetIndentation(text);
		Layout info = GetLayout(text);
		StringBuilder result = new StringBuilder(indentation);
		for (int position = indentation.Length; position < text.Length; position++)
		{
			char c = text[position];
			if (info.IsCode(position) && (c == ' ' || c == '\t'))
			{
				if (position > indentation.Length && (text[position - 1] == ' ' || text[position - 1] == '\t') && info.IsCode(position - 1))
					continue;
				result.Append(' ');
			}
			else
			{
				result.Append(c);
			}
		}
		text = result.ToString();
	}

	/// <summary>Text made ready to follow a comment marker: one line, no trailing white space.</summary>
	public static string PrepareCommentText(string text)
	{
		return text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ').TrimEnd();
	}

	/// <summary>text repeated count times.</summary>
	public static string Repeat(int count, string text) => StringTools.DupeString(count, text);

	/// <summary>
	/// Splits text at separator characters in code that are outside round, square and curly
	/// brackets, so "a, f(b, c)" gives two parts. A letter separator matches in either case unless
	/// caseSensitive.
	/// </summary>
	public static string[] Split(string text, char separator, bool caseSensitive)
	{
		List<string> parts = new List<string>();
		Layout info = GetLayout(text);
		int depth = 0;
		int partStart = 0;
		for (int position = 0; position < text.Length; position++)
		{
			if (!info.IsCode(position))
				continue;
			char c = text[position];
			if (c == '(' || c == '[' || c == '{')
				depth++;
			else if ((c == ')' || c == ']' || c == '}') && depth > 0)
				depth--;
			else if (depth == 0 && SameChar(c, separator, caseSensitive))
			{
				parts.Add(text.Substring(partStart, position - partStart));
				partStart = position + 1;
			}
		}
		parts.Add(text.Substring(partStart));
		return parts.ToArray();
	}

	#endregion
}
