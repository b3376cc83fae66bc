/// <summary>
/// Text operations of the project conversion over the statement converters' StringTools (which
/// skips string literals): line splitting, indentation, comparisons, matches at a position,
/// replacements and splitting at a separator. The flags come in StringTools' order:
/// skipWhiteSpace, partialWord, matchCase.
/// </summary>
internal static partial class _g3035
{
	/// <summary>The leading white space of the line.</summary>
	public static string _g3054(string line) => StringAndCharUtilities.GetIndentation(line);

	/// <summary>The text split at each line break; empty lines are kept.</summary>
	public static string[] Copyright_LorriVik_g3056(string text) => StringFunctions.SplitLines(text);

	/// <summary>True when both texts are equal, ignoring case.</summary>
	public static bool _g3058(string first, string second) => StringAndCharUtilities.IsEqual(first, second);

	/// <summary>True when find stands at index (after white space, with skipWhiteSpace).</summary>
	public static bool _g3059(string text, int index, string find, bool skipWhiteSpace, bool partialWord, bool matchCase) => StringTools.StartsWithAt(text, index, find, skipWhiteSpace, partialWord, matchCase);

	/// <summary>True when find ends at index (-1: the end of the text), before white space with skipWhiteSpace.</summary>
	public static bool _g3060(string text, int index, string find, bool skipWhiteSpace, bool partialWord, bool matchCase) => StringTools.EndsWithAt(text, index, find, skipWhiteSpace, partialWord, matchCase);

	/// <summary>Replaces length characters at index with replacement.</summary>
	public static string Copyright_LorriVik_g3076(string text, int index, int length, string replacement) => StringFunctions.ReplaceAt(text, index, length, replacement);

	/// <summary>Replaces the first match of find (or every match) outside string literals.</summary>
	public static string _g3077(string text, string find, string replacement, bool replaceAll, bool partialWord, bool matchCase) => StringTools.ReplaceText(text, find, replacement, replaceAll, partialWord, matchCase);

	/// <summary>Splits text at the separator outside string literals and brackets; trim trims each part.</summary>
	public static string[] _g3080(string text, char separator, bool trim) => StringTools.Split(text, separator, trim);

	/// <summary>The position of the quote that closes the string literal opened at quoteIndex, or -1.</summary>
	public static int _g3093(string text, int quoteIndex) => StringTools.IndexOfClosingQuote(text, quoteIndex);
}
