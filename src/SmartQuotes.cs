/// <summary>
/// Typographic quotes. Visual Basic reads the curly double quotes as '"' and the curly single
/// quotes as the comment marker '\'', so they are turned into the plain characters.
/// </summary>
internal static partial class SmartQuotes
{
	public static void Replace(ref string line)
	{
		if (line.IndexOfAny(new[] { '\u201C', '\u201D', '\u2018', '\u2019' }) == -1)
			return;
		line = line.Replace('\u201C', '"').Replace('\u201D', '"').Replace('\u2018', '\'').Replace('\u2019', '\'');
	}
}
