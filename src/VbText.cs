/// <summary>
/// The Visual Basic aware text search of StringAndCharUtilities under the names the declaration
/// scan calls it by. Searches skip string literals and comments; keyword searches match whole
/// words unless partial is set; matching ignores case unless caseSensitive is set.
/// </summary>
internal static partial class VbText
{
	/// <summary>The layout of the line being scanned; searches on that line reuse it.</summary>
	public static StringAndCharUtilities.Layout CurrentLineInfo
	{
		get { return StringAndCharUtilities.CurrentLayout; }
		set { StringAndCharUtilities.CurrentLayout = value; }
	}

	public static StringAndCharUtilities.Layout AnalyzeLine(string line) { return StringAndCharUtilities.AnalyzeLine(line); }
	public static bool EqualsIgnoreCase(string first, string second) { return StringAndCharUtilities.IsEqual(first, second); }
	public static int Find(string text, string value, int start, bool partial, bool caseSensitive) { return StringAndCharUtilities.FindNonComment(text, value, start, partial, caseSensitive); }
	public static int Find(string text, char value, int start) { return StringAndCharUtilities.FindNonComment(text, value, start); }
	public static int FindKeyword(string text, string keyword, int start, bool partial, bool caseSensitive) { return StringAndCharUtilities.IndexOfKeyword(text, keyword, start, partial, caseSensitive); }
	public static bool StartsWithKeyword(string text, string keyword, bool partial, bool caseSensitive) { return StringAndCharUtilities.StartsWithWord(text, keyword, partial, caseSensitive); }
	public static void ReplaceWord(ref string text, string find, string replacement, bool replaceAll, bool partial, bool caseSensitive) { StringAndCharUtilities.Replace(ref text, find, replacement, replaceAll, partial, caseSensitive); }
	public static void ReplaceKeywordIn(ref string text, string find, string replacement, bool replaceAll, bool partial, bool caseSensitive) { StringAndCharUtilities.ReplaceKeyword(ref text, find, replacement, replaceAll, partial, caseSensitive); }
	public static string[] Split(string text, char separator, bool caseSensitive) { return StringAndCharUtilities.Split(text, separator, caseSensitive); }
	public static int Count(string text, char value, bool caseSensitive) { return StringAndCharUtilities.CountNonCommentChar(text, value, caseSensitive); }
	public static char CharAt(string text, int position) { return StringAndCharUtilities.NextNonSpaceChar(text, position); }
	public static char CharBefore(string text, int position) { return StringAndCharUtilities.PreviousNonSpaceChar(text, position); }

	/// <summary>text with the code matches of find replaced, returned rather than changed in place.</summary>
	public static string ReplaceKeyword(string text, string find, string replacement, bool replaceAll, bool partial, bool caseSensitive)
	{
		StringAndCharUtilities.ReplaceKeyword(ref text, find, replacement, replaceAll, partial, caseSensitive);
		return text;
	}
}
