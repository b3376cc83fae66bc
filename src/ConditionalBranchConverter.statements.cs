// The members ConditionalBranchConverter calls on the rewriters' classes.

internal static partial class _g1036
{
	/// <summary>
	/// True for a literal whose value does not depend on the type it is assigned to (a string,
	/// character, date, number, True or False); Nothing is not one: it stands for the type's default.
	/// </summary>
	public static bool _g1061(string expression)
	{
		string text = expression.Trim();
		return TypeInference.IsLiteral(text) && text != _g2229._g2415 && !string.Equals(text, "Nothing", System.StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// Finds the conditional operator of the text ("c ? a : b", outside brackets, literals and
	/// comments; parentheses around the whole text are looked through): first receives the branch after '?' and firstPosition where it starts, second the
	/// branch after ':' (up to a ',', ';' or closing bracket of the enclosing code) and
	/// secondPosition where it starts. False when the text holds none.
	/// </summary>
	public static bool _g1042(string text, out int firstPosition, out string first, out int secondPosition, out string second)
	{
		firstPosition = secondPosition = -1;
		first = second = "";
		int level = 0;
		string inner = text.Trim();
		while (_g1082(inner))
		{
			inner = inner.Substring(1, inner.Length - 2).Trim();
			level++;
		}
		int question = -1;
		for (int i = 0; i < text.Length && question == -1; i++)
		{
			if (text[i] == '?' && StringAndCharUtilities.IsCode(text, i) && Brackets.DepthAt(text, i, BracketType.Round) == level && Brackets.DepthAt(text, i, BracketType.Square) == 0
				&& (i + 1 >= text.Length || text[i + 1] != '?' && text[i + 1] != '.' && text[i + 1] != '[') && (i == 0 || text[i - 1] != '?') && i + 1 < text.Length && char.IsWhiteSpace(text[i + 1]))
				question = i;
		}
		if (question == -1)
			return false;
		int nested = 0;
		int colon = -1;
		for (int i = question + 1; i < text.Length && colon == -1; i++)
		{
			if (!StringAndCharUtilities.IsCode(text, i) || Brackets.DepthAt(text, i, BracketType.Round) > level || Brackets.DepthAt(text, i, BracketType.Square) > 0)
				continue;
			if (text[i] == '?' && i + 1 < text.Length && char.IsWhiteSpace(text[i + 1]) && text[i - 1] != '?')
				nested++;
			else if (text[i] == ':' && (i + 1 >= text.Length || text[i + 1] != ':') && text[i - 1] != ':')
			{
				if (nested == 0)
					colon = i;
				else
					nested--;
			}
		}
		if (colon == -1)
			return false;
		int end = colon + 1;
		int depth = 0;
		while (end < text.Length)
		{
			char c = text[end];
			if (StringAndCharUtilities.IsCode(text, end))
			{
				if (c == '(' || c == '[' || c == '{')
					depth++;
				else if (c == ')' || c == ']' || c == '}')
				{
					if (depth == 0)
						break;
					depth--;
				}
				else if (depth == 0 && (c == ',' || c == ';'))
					break;
			}
			end++;
		}
		first = text.Substring(question + 1, colon - question - 1).Trim();
		firstPosition = text.IndexOf(first, question + 1, System.StringComparison.Ordinal);
		second = text.Substring(colon + 1, end - colon - 1).Trim();
		secondPosition = second.Length == 0 ? -1 : text.IndexOf(second, colon + 1, System.StringComparison.Ordinal);
		return first.Length > 0 && second.Length > 0;
	}
}

partial class DeclaredTypeFixer
{
	/// <summary>The declared type is Object: the branches of a conditional assigned to it must have one type.</summary>
	public bool _g1277 => IsObject;
}
