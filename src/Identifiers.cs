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

	/// <summary>True when an identifier starts at position: the character before it is no identifier character.</summary>
	public static bool IsIdentifierStart(string text, int position)
	{
		return position >= 0 && position < text.Length && (position == 0 || !CharHelper.IsIdentifierChar(text[position - 1]));
	}

	public static bool IsLetterOrUnderscore(char c)
	{
		return CharHelper.IsLetterChar(c) || c == '_';
	}

	/// <summary>
	/// The type name text starts with (after white space): a dotted name with its "(Of ...)" type
	/// arguments, without constructor arguments or array bounds.
	/// </summary>
	public static string GetLeadingTypeName(string text)
	{
		string trimmed = text.TrimStart();
		string name = GetLeadingQualifiedName(trimmed);
		if (name.Length == 0)
			return "";
		int open = name.Length;
		while (open < trimmed.Length && trimmed[open] == ' ')
			open++;
		if (open < trimmed.Length && trimmed[open] == '(' && StringAndCharUtilities.StartsWithWord(trimmed.Substring(open + 1).TrimStart(), "Of", false, false))
		{
			int close = Brackets.FindClosing(trimmed, open, BracketType.Round);
			if (close > -1)
				return name + trimmed.Substring(open, 1 + close - open);
		}
		return name;
	}

	/// <summary>
	/// text without identifier escapes: the brackets of a Visual Basic "[name]" and the '@' of a
	/// C# "@name".
	/// </summary>
	public static string RemoveEscapes(string text)
	{
		int position = -1;
		while ((position = StringAndCharUtilities.FindNonComment(text, '[', position + 1)) > -1)
		{
			int close = Brackets.FindClosing(text, position, BracketType.Square);
			if (close > -1 && IsValidIdentifier(text.Substring(position + 1, close - position - 1)))
				text = text.Remove(close, 1).Remove(position, 1);
		}
		while ((position = StringAndCharUtilities.FindNonComment(text, '@', position + 1)) > -1)
		{
			if (position + 1 < text.Length && CharHelper.IsIdentifierStart(text[position + 1]) && (position == 0 || !CharHelper.IsIdentifierChar(text[position - 1])))
				text = text.Remove(position, 1);
		}
		return text;
	}

	/// <summary>A name in the one form used to compare names: without escapes or white space.</summary>
	public static string Normalize(string name)
	{
		return TextSearch.RemoveWhiteSpace(RemoveEscapes(name));
	}

	#region The same operations under the names other parts call them by

	public static bool IsIdentifier(string text) { return IsValidIdentifier(text); }
	public static bool IsSimpleIdentifier(string text) { return IsValidIdentifier(text); }
	/// <summary>True when a name differs from a target keyword only in case, so searches for it must match case.</summary>
	public static bool NeedsCaseSensitiveSearch(string name) { return ConvertFile.IsCaseVariantOfKeyword(name); }
	public static string ReadIdentifier(string text) { return GetLeadingIdentifier(text); }
	public static string GetLeading(string text) { return GetLeadingIdentifier(text); }
	public static string GetFirstIdentifier(string text) { return GetLeadingIdentifier(text); }
	public static string GetLastIdentifier(string text) { return GetTrailingIdentifier(text); }
	/// <summary>The identifier that ends at or before position (white space skipped).</summary>
	public static string GetIdentifierOnLeft(string text, int position) { return position < 0 ? "" : GetTrailingIdentifier(text.Substring(0, System.Math.Min(position + 1, text.Length))); }
	/// <summary>The identifier that starts at or after position (white space skipped).</summary>
	public static string GetIdentifierOnRight(string text, int position) { return position >= text.Length ? "" : GetLeadingIdentifier(text.Substring(System.Math.Max(position, 0))); }

	#endregion
}
