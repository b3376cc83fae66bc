// The text and bracket helpers of another version's numbering (_g330 brackets, _g853 edits,
// _g3173 searches) as the statement converters of that version (BracketConverter...) call them,
// each over the text library (StringAndCharUtilities, Brackets, StringFunctions).

/// <summary>Bracket matching (another version's name for Brackets).</summary>
internal static partial class _g330
{
	/// <summary>The bracket that closes the bracket at open, or -1.</summary>
	public static int _g338(string text, int open) { return Brackets.FindClosing(text, open); }

	/// <summary>True when position lies within an open bracket of the type.</summary>
	public static bool _g349(string text, int position, BracketType type) { return Brackets.IsInside(text, position, type); }
}

/// <summary>Text edits (another version's numbering).</summary>
internal static partial class _g853
{
	/// <summary>The text with the character at index replaced.</summary>
	public static string Copyright_LorriVik_g856(string text, int index, char replacement) { return StringFunctions.ReplaceCharAt(text, index, replacement); }
}

/// <summary>Code searches (another version's numbering).</summary>
internal static partial class _g3173
{
	/// <summary>The first character at or after index that is not white space, or '\0'.</summary>
	public static char _g3243(string text, int index) { return StringAndCharUtilities.NextNonSpaceChar(text, index); }
}

/// <summary>Expression tests (another version's numbering).</summary>
internal static partial class _g2519
{
	/// <summary>True for a character that writes an operator (! % &amp; * + - / &lt; = &gt; ^ | ~).</summary>
	public static bool _g2607(char c) { return "!%&*+-/<=>^|~".IndexOf(c) > -1; }
}
