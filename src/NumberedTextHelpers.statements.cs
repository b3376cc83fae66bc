// The expression test of another version's numbering (_g2519) as the statement converters of
// that version call it.

/// <summary>Expression tests (another version's numbering).</summary>
internal static partial class _g2519
{
	/// <summary>True for a character that writes an operator (! % &amp; * + - / &lt; = &gt; ^ | ~).</summary>
	public static bool _g2607(char c) { return "!%&*+-/<=>^|~".IndexOf(c) > -1; }
}
