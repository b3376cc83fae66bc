/// <summary>Reads the words of a code line for the main pass.</summary>
internal static class Tokenizer
{
	/// <summary>The name (an identifier, or a dotted name such as "System.Text.StringBuilder") that starts at position after white space, or "".</summary>
	public static string WordAt(string text, int position)
	{
		int start = SkipWhiteSpace(text, position);
		int end = start;
		while (end < text.Length && (Identifiers.IsIdentifierChar(text[end]) || text[end] == '.' && end + 1 < text.Length && Identifiers.IsIdentifierChar(text[end + 1]) && end > start))
			end++;
		return text.Substring(start, end - start);
	}

	/// <summary>The identifier that follows position after white space, or "".</summary>
	public static string WordAfter(string text, int position)
	{
		int start = SkipWhiteSpace(text, position);
		return start < text.Length ? Identifiers.GetLeadingIdentifier(text.Substring(start)) : "";
	}

	/// <summary>The last dotted part of the name that ends at end (-1: the end of the text): "Click" for "Button1.Click".</summary>
	public static string LastSegment(string text, int end)
	{
		if (end < 0 || end >= text.Length)
			end = text.Length - 1;
		string name = text.Substring(0, end + 1).TrimEnd();
		int dot = name.LastIndexOf('.');
		return dot == -1 ? name.Trim() : name.Substring(dot + 1).Trim();
	}

	private static int SkipWhiteSpace(string text, int position)
	{
		if (position < 0)
			position = 0;
		while (position < text.Length && char.IsWhiteSpace(text[position]))
			position++;
		return position;
	}
}
