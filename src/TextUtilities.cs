using System.Text;

/// <summary>White space clean-up of source text.</summary>
internal static partial class TextUtilities
{
	/// <summary>Removes the white space at the end of every line of text; the line breaks stay.</summary>
	public static void CleanUpTrailingWhiteSpace(ref string text)
	{
		string[] lines = text.Split('\n');
		StringBuilder result = new StringBuilder(text.Length);
		for (int index = 0; index < lines.Length; index++)
		{
			string line = lines[index];
			bool hadCarriageReturn = line.EndsWith("\r");
			line = line.TrimEnd();
			if (index > 0)
				result.Append('\n');
			result.Append(line);
			if (hadCarriageReturn)
				result.Append('\r');
		}
		text = result.ToString();
	}

	/// <summary>Removes the white space at the end of a line, so a line of white space becomes empty.</summary>
	public static void RemoveExtraWhitespace(ref string line)
	{
		CleanUpTrailingWhiteSpace(ref line);
	}
}
