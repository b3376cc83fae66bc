using System;

// The statement converters of other versions (Group_A_String, BasicStatementConverter,
// MiscellaneousConversion) call this text library as StringHelper and StringUtil (see
// GlobalUsings.cs); these are their names for its operations. The flags come in the order of the
// library: partial (a match may run into a longer word), then caseSensitive.

internal static partial class StringAndCharUtilities
{
	/// <summary>The line break the converter writes between lines.</summary>
	public const string NewLine = LineBreak;

	public static int IndexOf(string text, string find, int start, bool partial, bool caseSensitive) { return FindNonComment(text, find, start, partial, caseSensitive); }
	public static int IndexOf(string text, char value, int start) { return FindNonComment(text, value, start); }
	public static int IndexOfInCode(string text, string find, int start, bool partial, bool caseSensitive) { return FindNonComment(text, find, start, partial, caseSensitive); }
	public static int IndexOfWholeWord(string text, string find, int start, bool partial, bool caseSensitive) { return FindNonComment(text, find, start, partial, caseSensitive); }
	public static int IndexOfIgnoreCase(string text, string find, int start, bool partial, bool caseSensitive) { return FindNonComment(text, find, start, partial, caseSensitive); }
	public static int LastIndexOf(string text, string find, int start, bool partial, bool caseSensitive) { return LastIndexOfNonComment(text, find, start, partial, caseSensitive); }
	public static int LastIndexOfInCode(string text, string find, int start, bool partial, bool caseSensitive) { return LastIndexOfNonComment(text, find, start, partial, caseSensitive); }
	public static bool StartsWith(string text, string find, bool partial, bool caseSensitive) { return StartsWithWord(text, find, partial, caseSensitive); }
	public static bool StartsWithIgnoreCase(string text, string find, bool partial, bool caseSensitive) { return StartsWithWord(text, find, partial, caseSensitive); }
	public static bool EndsWith(string text, string find, bool partial, bool caseSensitive) { return EndsWithWord(text, find, partial, caseSensitive); }
	public static bool EndsWithIgnoreCase(string text, string find) { return text.EndsWith(find, StringComparison.OrdinalIgnoreCase); }
	public static bool EqualsIgnoreCase(string first, string second) { return IsEqual(first, second); }
	public static bool Matches(string first, string second) { return IsEqual(first, second); }
	public static int CountOccurrences(string text, string find, bool overlapping, bool partial, bool caseSensitive) { return CountNonComment(text, find, overlapping, partial, caseSensitive); }
	public static int CountOf(string text, char value, bool caseSensitive) { return CountNonCommentChar(text, value, caseSensitive); }
	public static char PrevNonSpaceChar(string text, int position) { return PreviousNonSpaceChar(text, position); }
	public static string GetLeadingWhitespace(string text) { return GetIndentation(text); }
	public static string[] SplitArgs(string text, char separator, bool caseSensitive) { return Split(text, separator, caseSensitive); }
	public static string[] SplitOutsideBrackets(string text, char separator, bool caseSensitive) { return Split(text, separator, caseSensitive); }
	public static void ReplaceRange(ref string text, int start, int length, string replacement) { Replace(ref text, start, length, replacement); }
	public static void ReplaceAt(ref string text, int start, int length, string replacement) { Replace(ref text, start, length, replacement); }
	public static void ReplaceAll(ref string text, string find, string replacement, bool replaceAll, bool partial, bool caseSensitive) { Replace(ref text, find, replacement, replaceAll, partial, caseSensitive); }
	public static void ReplaceWord(ref string text, string find, string replacement, bool replaceAll, bool partial, bool caseSensitive) { Replace(ref text, find, replacement, replaceAll, partial, caseSensitive); }

	/// <summary>True when the text is one string literal ("..." with "" for a quote inside).</summary>
	public static bool IsStringLiteral(string text)
	{
		return ExpressionTyper.IsStringLiteral(text);
	}

	/// <summary>True when the text is one string literal, with or without the Char suffix ("a"c).</summary>
	public static bool IsStringLiteralExpression(string text)
	{
		return IsStringLiteral(text) || IsCharLiteral(text);
	}
}

internal static partial class StringAndCharUtilities
{
	/// <summary>True when position holds code (not string literal or comment text).</summary>
	public static bool IsCode(string text, int position) { return position >= 0 && position < text.Length && !IsInsideStringOrComment(text, position); }
}

/// <summary>Where a position of a line stands (code, string literal or comment), as MiscellaneousConversion asks.</summary>
internal static partial class CodeContext
{
	public static bool IsCode(string text, int position) { return StringAndCharUtilities.IsCode(text, position); }
	public static bool IsInStringOrComment(string text, int position) { return StringAndCharUtilities.IsInsideStringOrComment(text, position); }
}
