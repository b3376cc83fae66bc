/// <summary>Text helpers for code and web pages: the parts the update check (LatestReleases) and the
/// keyword tables use.</summary>
internal static partial class CodeText
{
	/// <summary>The line break of an HTML page.</summary>
	public const string BreakTag = "<br>";

	/// <summary>
	/// The position of c in a line of C# code at or after start, skipping string and character
	/// literals and comments; -1 when absent. The line is read from its start to know where the
	/// literals are.
	/// </summary>
	public static int IndexOf(string line, char c, int start)
	{
		for (int i = 0; i < line.Length; i++)
		{
			char ch = line[i];
			if (i >= start && ch == c)
				return i;
			if (ch == '/' && i + 1 < line.Length && line[i + 1] == '/')
				return -1;
			if (ch == '/' && i + 1 < line.Length && line[i + 1] == '*')
			{
				int end = line.IndexOf("*/", i + 2, System.StringComparison.Ordinal);
				if (end < 0)
					return -1;
				i = end + 1;
			}
			else if (ch == '"' || ch == '\'')
			{
				// "" inside a verbatim string (@"...") is a quote; elsewhere \ escapes the next character.
				bool verbatim = ch == '"' && i > 0 && line[i - 1] == '@';
				for (i++; i < line.Length; i++)
				{
					if (line[i] == '\\' && !verbatim)
						i++;
					else if (line[i] == ch)
					{
						if (verbatim && i + 1 < line.Length && line[i + 1] == '"')
							i++;
						else
							break;
					}
				}
			}
		}
		return -1;
	}
}
