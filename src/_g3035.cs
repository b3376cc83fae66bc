/// <summary>
/// Text operations of the project conversion over the statement converters' StringTools (which
/// skips string literals): line splitting, indentation, comparisons, matches at a position,
/// replacements and splitting at a separator. The flags come in StringTools' order:
/// skipWhiteSpace, partialWord, matchCase.
/// </summary>
internal static partial class _g3035
{
	/// <summary>Replaces the first match of find (or every match) outside string literals.</summary>
	public static string _g3077(string text, string find, string replacement, bool replaceAll, bool partialWord, bool matchCase) => StringTools.ReplaceText(text, find, replacement, replaceAll, partialWord, matchCase);

	/// <summary>The position of the quote that closes the string literal opened at quoteIndex, or -1.</summary>
	public static int _g3093(string text, int quoteIndex) => StringTools.IndexOfClosingQuote(text, quoteIndex);
}
