/// <summary>
/// Identifier tests and the dotted name that stands next to a position, as the declaration
/// converter reads them.
/// </summary>
internal static partial class Identifiers
{
	public static bool IsIdentifierChar(char c)
	{
		return char.IsLetterOrDigit(c) || c == '_';
	}

	public static bool IsLetterOrUnderscore(char c)
	{
		return char.IsLetter(c) || c == '_';
	}

	/// <summary>True for a name (dotted names too) whose parts start with a letter or '_'.</summary>
	public static bool IsIdentifier(string text)
	{
		if (text.Length == 0)
		{
			return false;
		}
		foreach (string part in text.Split('.'))
		{
			if (part.Length == 0 || !IsLetterOrUnderscore(part[0]))
			{
				return false;
			}
			foreach (char c in part)
			{
				if (!IsIdentifierChar(c))
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>The (dotted) name that starts at index, after white space; "" when none does.</summary>
	public static string GetIdentifierOnRight(string text, int index)
	{
		int start = index < 0 ? 0 : index;
		while (start < text.Length && char.IsWhiteSpace(text[start]))
		{
			start++;
		}
		int end = start;
		while (end < text.Length && (IsIdentifierChar(text[end]) || text[end] == '.' && end > start && end + 1 < text.Length && IsIdentifierChar(text[end + 1])))
		{
			end++;
		}
		return text.Substring(start, end - start);
	}

	/// <summary>The (dotted) name that ends at index, before white space; "" when none does.</summary>
	public static string GetIdentifierOnLeft(string text, int index)
	{
		int end = index >= text.Length ? text.Length - 1 : index;
		while (end >= 0 && char.IsWhiteSpace(text[end]))
		{
			end--;
		}
		int start = end;
		while (start >= 0 && (IsIdentifierChar(text[start]) || text[start] == '.' && start < end && start > 0 && IsIdentifierChar(text[start - 1])))
		{
			start--;
		}
		return text.Substring(start + 1, end - start);
	}
}
