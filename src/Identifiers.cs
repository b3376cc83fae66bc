using Instant_VB;

/// <summary>
/// Identifier tests and the reading of identifiers at the start or end of a text. The character
/// tests are CharHelper's; the reading is StringProcessingMethods'.
/// </summary>
internal static partial class Identifiers
{
	/// <summary>A letter, digit or underscore.</summary>
	public static bool IsIdentifierChar(char c)
	{
		return CharHelper.IsIdentifierChar(c);
	}

	/// <summary>A character an identifier can start with: a letter, '_' or '@'.</summary>
	public static bool IsIdentifierStartChar(char c)
	{
		return CharHelper.IsIdentifierStart(c);
	}

	/// <summary>
	/// True for a plain identifier: a letter or '_' first, then letters, digits and '_'. A lone
	/// '_' is the line continuation, not an identifier.
	/// </summary>
	public static bool IsValidIdentifier(string text)
	{
		if (text.Length == 0 || text == "_" || !CharHelper.IsLetterChar(text[0]) && text[0] != '_')
			return false;
		for (int position = 1; position < text.Length; position++)
		{
			if (!CharHelper.IsIdentifierChar(text[position]))
				return false;
		}
		return true;
	}

	/// <summary>The identifier that text starts with, after any white space, or "".</summary>
	public static string GetLeadingIdentifier(string text)
	{
		return StringProcessingMethods.GetWholeIdentifierToRight(text);
	}

	/// <summary>The dotted name that text starts with, such as "a.b.c", or "".</summary>
	public static string GetLeadingQualifiedName(string text)
	{
		return StringProcessingMethods.GetWholeWordWithPeriodsToRight(text);
	}

	/// <summary>The identifier that text ends with, before any white space, or "".</summary>
	public static string GetTrailingIdentifier(string text)
	{
		return StringProcessingMethods.GetWholeIdentifierToLeft(text);
	}
}
