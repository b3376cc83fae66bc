/// <summary>
/// Names in code text: identifier characters, the first and last names of a text, and whether
/// the name at a position is qualified.
/// </summary>
internal static partial class Copyright_LorriVik_g645
{
	private static bool IsNameChar(char c)
	{
		return char.IsLetterOrDigit(c) || c == '_';
	}

	/// <summary>True for a character that can start an identifier.</summary>
	public static bool _g646(char c)
	{
		return char.IsLetter(c) || c == '_';
	}

	/// <summary>True for a name: identifiers (with an optional leading '@') joined by dots.</summary>
	public static bool _g649(string name)
	{
		if (string.IsNullOrEmpty(name))
			return false;
		foreach (string part in name.Split('.'))
		{
			string identifier = part.StartsWith("@", System.StringComparison.Ordinal) ? part.Substring(1) : part;
			if (identifier.Length == 0 || !_g646(identifier[0]))
				return false;
			foreach (char c in identifier)
			{
				if (!IsNameChar(c))
					return false;
			}
		}
		return true;
	}

	/// <summary>The last word (identifier) of the text, or "".</summary>
	public static string Copyright_LorriVik_g650(string text)
	{
		string trimmed = text.TrimEnd();
		int start = trimmed.Length;
		while (start > 0 && IsNameChar(trimmed[start - 1]))
			start--;
		return trimmed.Substring(start);
	}

	/// <summary>The operand that ends the text: a name with its qualifiers, calls and indexes.</summary>
	public static string _g651(string text)
	{
		string trimmed = text.TrimEnd();
		return _g1036._g1076(trimmed, trimmed.Length, OperatorPrecedence.UnaryOps);
	}

	/// <summary>True when the name at position is qualified (a '.' comes before it).</summary>
	public static bool _g652(string code, int position)
	{
		return position > 0 && _g1454._g1508(code, position - 1) == '.';
	}

	/// <summary>
	/// True when the name at position is qualified; qualifierStart is where its qualifier begins
	/// (position itself when it is not qualified).
	/// </summary>
	public static bool _g652(string code, int position, out int qualifierStart)
	{
		qualifierStart = position;
		if (!_g652(code, position))
			return false;
		string qualifier = _g1036.Copyright_LorriVik_g1095(code, position);
		int start = _g1444._g1453(code, qualifier, position);
		if (qualifier.Length > 0 && start > -1)
			qualifierStart = start;
		return true;
	}

	/// <summary>True for a character of a name (letter, digit or '_').</summary>
	public static bool _g647(char c)
	{
		return IsNameChar(c);
	}

	/// <summary>The first identifier of the text (after leading white space), or "".</summary>
	public static string _g653(string text)
	{
		string trimmed = text.TrimStart();
		int end = 0;
		if (end < trimmed.Length && trimmed[end] == '@')
			end++;
		while (end < trimmed.Length && IsNameChar(trimmed[end]))
			end++;
		return trimmed.Substring(0, end);
	}

	/// <summary>The first name of the text (after leading white space), with its dotted qualifiers.</summary>
	public static string _g654(string text)
	{
		string trimmed = text.TrimStart();
		int end = 0;
		while (end < trimmed.Length && (IsNameChar(trimmed[end]) || trimmed[end] == '@' || (trimmed[end] == '.' && end + 1 < trimmed.Length && (IsNameChar(trimmed[end + 1]) || trimmed[end + 1] == '@'))))
			end++;
		return trimmed.Substring(0, end);
	}
}
