using System;
using System.Text;

/// <summary>
/// Reads expressions and type names in a line of code: the operand next to an operator, the
/// parts of a type name, array ranks and generic names.
/// </summary>
internal static partial class Expressions
{
	/// <summary>Binary operators by the precedence level that first takes them in (OperatorPrecedence order).</summary>
	private static readonly string[][] BinaryOperators = new string[][]
	{
		new string[0],
		new[] { "*", "/", "%" },
		new[] { "\\" },
		new[] { "Mod" },
		new[] { "+", "-", "&" },
		new[] { "<<", ">>" },
		new[] { "<=", ">=", "<", ">", "Is", "IsNot", "Like" },
		new[] { "==", "!=", "<>", "=" },
		new[] { "And", "Or", "Xor", "|", "^" },
		new[] { "&&", "||", "AndAlso", "OrElse" }
	};

	/// <summary>Words that stand before an operand and belong to it.</summary>
	private static readonly string[] PrefixWords = { "new", "New", "AddressOf", "TypeOf", "await", "Await" };

	/// <summary>
	/// The expression that follows position index (white space skipped, trailing white space
	/// cut): one operand with its member accesses, calls and indexes; with a precedence level, also
	/// unary operators and the binary operators of that level and the tighter ones.
	/// </summary>
	public static string GetExpressionOnRight(string text, int index, OperatorPrecedence level)
	{
		int start = index + 1;
		while (start < text.Length && char.IsWhiteSpace(text[start]))
		{
			start++;
		}
		int end = ScanOperandRight(text, start, level);
		while (end > start && level != OperatorPrecedence.None && level != OperatorPrecedence.UnaryOps)
		{
			int next = end;
			while (next < text.Length && char.IsWhiteSpace(text[next]))
			{
				next++;
			}
			string op = BinaryOperatorAt(text, next, level);
			if (op.Length == 0)
			{
				break;
			}
			int operandStart = next + op.Length;
			while (operandStart < text.Length && char.IsWhiteSpace(text[operandStart]))
			{
				operandStart++;
			}
			int operandEnd = ScanOperandRight(text, operandStart, level);
			if (operandEnd == operandStart)
			{
				break;
			}
			end = operandEnd;
		}
		return start >= text.Length ? "" : text.Substring(start, end - start);
	}

	/// <summary>
	/// The expression that ends before position index (white space skipped): one operand with its
	/// member accesses, calls and indexes; with a precedence level, also the operators it takes in.
	/// </summary>
	public static string GetExpressionOnLeft(string text, int index, OperatorPrecedence level)
	{
		int end = Math.Min(index, text.Length) - 1;
		while (end >= 0 && char.IsWhiteSpace(text[end]))
		{
			end--;
		}
		int start = ScanOperandLeft(text, end, level);
		while (start <= end && level != OperatorPrecedence.None && level != OperatorPrecedence.UnaryOps)
		{
			int previous = start - 1;
			while (previous >= 0 && char.IsWhiteSpace(text[previous]))
			{
				previous--;
			}
			string op = BinaryOperatorBefore(text, previous, level);
			if (op.Length == 0)
			{
				break;
			}
			int operandEnd = previous - op.Length;
			while (operandEnd >= 0 && char.IsWhiteSpace(text[operandEnd]))
			{
				operandEnd--;
			}
			int operandStart = ScanOperandLeft(text, operandEnd, level);
			if (operandStart > operandEnd)
			{
				break;
			}
			start = operandStart;
		}
		return end < 0 || start > end ? "" : text.Substring(start, end - start + 1);
	}

	/// <summary>The end (exclusive) of the operand that starts at start.</summary>
	private static int ScanOperandRight(string text, int start, OperatorPrecedence level)
	{
		int i = start;
		if (level != OperatorPrecedence.None)
		{
			while (i < text.Length && (text[i] == '-' || text[i] == '+' || text[i] == '!' || text[i] == '~'))
			{
				i++;
			}
			if (StringTools.StartsWithAt(text, i, "Not ", false, false, true))
			{
				i += "Not ".Length;
			}
		}
		foreach (string word in PrefixWords)
		{
			if (StringTools.StartsWithAt(text, i, word + " ", false, false, true))
			{
				i += word.Length;
				while (i < text.Length && char.IsWhiteSpace(text[i]))
				{
					i++;
				}
				break;
			}
		}
		bool hasPrimary = false;
		while (i < text.Length)
		{
			char c = text[i];
			if (c == '"')
			{
				int close = StringTools.IndexOfClosingQuote(text, i);
				if (close == -1)
				{
					return text.Length;
				}
				i = close + 1;
				if (i < text.Length && (text[i] == 'c' || text[i] == 'C') && (i + 1 == text.Length || !Identifiers.IsIdentifierChar(text[i + 1])))
				{
					i++;
				}
			}
			else if (c == '\'' && !hasPrimary)
			{
				int close = text.IndexOf('\'', i + (i + 1 < text.Length && text[i + 1] == '\\' ? 3 : 2));
				i = close == -1 ? text.Length : close + 1;
			}
			else if (Identifiers.IsIdentifierChar(c) || c == '@' && !hasPrimary)
			{
				while (i < text.Length && (Identifiers.IsIdentifierChar(text[i]) || text[i] == '@'))
				{
					i++;
				}
				if (i < text.Length && text[i] == '.' && i + 1 < text.Length && char.IsDigit(text[i + 1]) && char.IsDigit(c))
				{
					i++;
					continue;
				}
				if (i < text.Length && text[i] == '<')
				{
					int close = Brackets.IndexOfClosingAngleBracket(text, i);
					if (close > -1 && LooksLikeTypeArguments(text.Substring(i + 1, close - i - 1)))
					{
						i = close + 1;
					}
				}
			}
			else if (c == '(' || c == '[' || c == '{')
			{
				if (hasPrimary && c == '{' && !IsPrecededByCreation(text, start, i))
				{
					break;
				}
				int close = Brackets.IndexOfClosingBracket(text, i);
				if (close == -1)
				{
					return text.Length;
				}
				i = close + 1;
			}
			else if ((c == '.' || c == '?' && i + 1 < text.Length && text[i + 1] == '.') && hasPrimary)
			{
				i += c == '?' ? 2 : 1;
				continue;
			}
			else if (c == '!' && hasPrimary && i + 1 < text.Length && Identifiers.IsLetterOrUnderscore(text[i + 1]))
			{
				i++;
				continue;
			}
			else
			{
				break;
			}
			hasPrimary = true;
			int next = i;
			while (next < text.Length && text[next] == ' ')
			{
				next++;
			}
			if (next < text.Length && (text[next] == '.' && next + 1 < text.Length && !char.IsDigit(text[next + 1]) || text[next] == '{' && IsPrecededByCreation(text, start, i)))
			{
				i = next;
			}
		}
		return i;
	}

	/// <summary>True when the text from start to end begins with a "new" creation, so a following brace list belongs to it.</summary>
	private static bool IsPrecededByCreation(string text, int start, int end)
	{
		return StringTools.StartsWithAt(text.Substring(start, end - start), 0, "new", false, false, false);
	}

	/// <summary>The start of the operand that ends at end.</summary>
	private static int ScanOperandLeft(string text, int end, OperatorPrecedence level)
	{
		int i = end;
		bool[] inLiteral = StringTools.LiteralMap(text);
		while (i >= 0)
		{
			char c = text[i];
			if (inLiteral[i] || (c == 'c' || c == 'C') && i > 0 && inLiteral[i - 1])
			{
				if (!inLiteral[i])
				{
					i--;
				}
				while (i >= 0 && inLiteral[i])
				{
					i--;
				}
			}
			else if (c == ')' || c == ']' || c == '}' || c == '>' && Brackets.IndexOfOpeningAngleBracket(text, i) > -1 && LooksLikeTypeArguments(Brackets.GetEnclosedText(text, Brackets.IndexOfOpeningAngleBracket(text, i), i)))
			{
				int open = Brackets.IndexOfOpeningBracket(text, i);
				if (open == -1)
				{
					return i + 1;
				}
				i = open - 1;
			}
			else if (Identifiers.IsIdentifierChar(c) || c == '@' || c == '.' && i > 0 && (Identifiers.IsIdentifierChar(text[i - 1]) || text[i - 1] == ')' || text[i - 1] == ']' || text[i - 1] == '>' || text[i - 1] == '"'))
			{
				i--;
				if (c == '.' && i >= 0 && text[i] == '?')
				{
					i--;
				}
			}
			else
			{
				break;
			}
		}
		int start = i + 1;
		int before = i;
		while (before >= 0 && text[before] == ' ')
		{
			before--;
		}
		foreach (string word in PrefixWords)
		{
			if (StringTools.EndsWithAt(text, before, word, false, false, true) && start <= end)
			{
				start = before - word.Length + 1;
				break;
			}
		}
		if (level != OperatorPrecedence.None)
		{
			while (start > 0 && (text[start - 1] == '-' || text[start - 1] == '!' || text[start - 1] == '~') && (start - 1 == 0 || !Identifiers.IsIdentifierChar(text[start - 2]) && text[start - 2] != ')'))
			{
				start--;
			}
		}
		return start;
	}

	/// <summary>True for the inside of angle brackets that reads as type arguments, such as "int, string".</summary>
	private static bool LooksLikeTypeArguments(string inside)
	{
		if (inside.Trim().Length == 0)
		{
			return true;
		}
		foreach (char c in inside)
		{
			if (!Identifiers.IsIdentifierChar(c) && ".,<>[]? ".IndexOf(c) == -1)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>The binary operator of the level (or a tighter one) that stands at index, or "".</summary>
	private static string BinaryOperatorAt(string text, int index, OperatorPrecedence level)
	{
		string found = "";
		for (int l = 1; l <= (int)level && l < BinaryOperators.Length; l++)
		{
			foreach (string op in BinaryOperators[l])
			{
				if (op.Length > found.Length && StringTools.StartsWithAt(text, index, op, false, false, true))
				{
					found = op;
				}
			}
		}
		return found;
	}

	/// <summary>The binary operator of the level (or a tighter one) that ends at index, or "".</summary>
	private static string BinaryOperatorBefore(string text, int index, OperatorPrecedence level)
	{
		string found = "";
		if (index < 0)
		{
			return found;
		}
		for (int l = 1; l <= (int)level && l < BinaryOperators.Length; l++)
		{
			foreach (string op in BinaryOperators[l])
			{
				if (op.Length > found.Length && StringTools.EndsWithAt(text, index, op, false, false, true))
				{
					found = op;
				}
			}
		}
		return found;
	}

	/// <summary>
	/// Splits a type name into the name, its type arguments ("(Of ...)" or "&lt;...&gt;", as
	/// written) and what follows them: array brackets and a nullable mark.
	/// </summary>
	public static void GetTypeName(string type, out string typeName, out string typeArguments, out string arrayBrackets)
	{
		string text = type.Trim();
		typeName = Identifiers.GetIdentifierOnRight(text, 0);
		string rest = text.Substring(typeName.Length).TrimStart();
		typeArguments = "";
		if (StringTools.StartsWithAt(rest, 0, "(Of ", false, true, false) || StringFunctions.StartsWith(rest, '<'))
		{
			int close = Brackets.IndexOfClosingBracket(rest, 0);
			if (close > -1)
			{
				typeArguments = rest.Substring(0, close + 1);
				rest = rest.Substring(close + 1).TrimStart();
			}
		}
		arrayBrackets = rest;
	}

	/// <summary>
	/// Array brackets as C# rank specifiers: each "(...)" or "[...]" group gives "[" with one
	/// comma per dimension after the first; bounds are dropped, anything else is kept.
	/// </summary>
	public static string ConvertArrayRank(string arrayBrackets)
	{
		StringBuilder result = new StringBuilder();
		for (int i = 0; i < arrayBrackets.Length; i++)
		{
			char c = arrayBrackets[i];
			if (c == '(' || c == '[')
			{
				int close = Brackets.IndexOfClosingBracket(arrayBrackets, i);
				if (close == -1)
				{
					close = arrayBrackets.Length;
				}
				int commas = close > i + 1 ? StringTools.Split(arrayBrackets.Substring(i + 1, close - i - 1), ',', false).Length - 1 : 0;
				result.Append('[').Append(new string(',', commas)).Append(']');
				i = close;
			}
			else if (!char.IsWhiteSpace(c))
			{
				result.Append(c);
			}
		}
		return result.ToString();
	}

	/// <summary>A .NET type name as C# writes it: no arity mark ("`1"), '.' for a nested type, "&lt;...&gt;" for "(Of ...)".</summary>
	public static string ToCSharpGenericName(string name)
	{
		StringBuilder result = new StringBuilder();
		for (int i = 0; i < name.Length; i++)
		{
			if (name[i] == '`')
			{
				while (i + 1 < name.Length && char.IsDigit(name[i + 1]))
				{
					i++;
				}
				continue;
			}
			result.Append(name[i] == '+' ? '.' : name[i]);
		}
		SplitGenericName(result.ToString(), out string baseName, out string typeArguments);
		return baseName + TypeArguments.Convert(typeArguments);
	}

	/// <summary>Splits "IFoo(Of T)" or "IFoo&lt;T&gt;" into the name and its type arguments ("" when none).</summary>
	public static void SplitGenericName(string name, out string baseName, out string typeArguments)
	{
		int open = StringTools.IndexOfText(name, "(Of ", 0, true, false);
		int angle = name.IndexOf('<');
		if (angle > -1 && (open == -1 || angle < open))
		{
			open = angle;
		}
		if (open == -1)
		{
			baseName = name.Trim();
			typeArguments = "";
			return;
		}
		baseName = name.Substring(0, open).Trim();
		typeArguments = name.Substring(open).Trim();
	}

	/// <summary>True when the expression is more than one operand, so a cast must put it in parentheses.</summary>
	public static bool NeedsParentheses(string expression)
	{
		string trimmed = expression.Trim();
		if (StringTools.StartsWithAt(trimmed, 0, "new ", false, false, true))
		{
			return true;
		}
		return GetExpressionOnRight(trimmed, -1, OperatorPrecedence.None).Length != trimmed.Length;
	}

	/// <summary>A directive line with "#" joined to its keyword and runs of spaces made one.</summary>
	public static string NormalizeDirective(string line)
	{
		string indent = StringTools.GetLeadingWhiteSpace(line);
		string text = line.Trim();
		if (StringFunctions.StartsWith(text, '#'))
		{
			text = "#" + text.Substring(1).TrimStart();
		}
		StringTools.RemoveExtraSpaces(ref text);
		return indent + text;
	}

	/// <summary>
	/// True for a value whose evaluation has no side effects: a literal, a name or a member
	/// access without calls, optionally negated.
	/// </summary>
	public static bool IsSimpleValue(string value)
	{
		string text = value.Trim();
		if (StringFunctions.StartsWith(text, '-'))
		{
			text = text.Substring(1).TrimStart();
		}
		if (text.Length == 0)
		{
			return false;
		}
		if (StringFunctions.StartsWith(text, '"'))
		{
			int close = StringTools.IndexOfClosingQuote(text, 0);
			return close == text.Length - 1 || close == text.Length - 2 && (text[close + 1] == 'c' || text[close + 1] == 'C');
		}
		if (text.Length >= 3 && text[0] == '\'' && text[text.Length - 1] == '\'' || text.Length > 2 && text[0] == '#' && text[text.Length - 1] == '#')
		{
			return true;
		}
		foreach (char c in text)
		{
			if (!Identifiers.IsIdentifierChar(c) && c != '.')
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The bounds of a call that starts at markerIndex and whose arguments open at
	/// argumentsOpenParen: from markerIndex to the parenthesis that closes the arguments.
	/// </summary>
	public static bool FindCallBounds(ref string text, ref int markerIndex, ref int argumentsOpenParen, out int callStart, out int callEnd)
	{
		callStart = markerIndex;
		callEnd = Brackets.IndexOfClosingParenthesis(text, argumentsOpenParen);
		return callEnd > -1;
	}

	/// <summary>
	/// Gives each brace list inside the initializer value that is not the value itself and has no
	/// creation before it an implicitly typed array creation ("new[] {...}"); the value itself is
	/// a C# array initializer of the declared rank as it stands.
	/// </summary>
	public static void AdjustArrayInitializer(ref string line, int rank)
	{
		int equalsIndex = StringTools.IndexOfText(line, '=', 0);
		if (equalsIndex == -1)
		{
			return;
		}
		int valueStart = equalsIndex + 1;
		while (valueStart < line.Length && char.IsWhiteSpace(line[valueStart]))
		{
			valueStart++;
		}
		bool valueIsList = valueStart < line.Length && line[valueStart] == '{' && Brackets.IndexOfClosingBracket(line, valueStart) == line.Length - 1;
		if (valueIsList)
		{
			return;
		}
		int braceIndex = valueStart - 1;
		while ((braceIndex = StringTools.IndexOfText(line, '{', braceIndex + 1)) > -1)
		{
			if (Brackets.IsInside(line.Substring(valueStart), braceIndex - valueStart, BracketType.Curly))
			{
				continue;
			}
			string before = line.Substring(valueStart, braceIndex - valueStart).TrimEnd();
			if (!StringFunctions.EndsWith(before, ']') && !StringFunctions.EndsWith(before, ')') && !StringTools.EndsWithAt(before, -1, "From", false, false, false) && !StringTools.EndsWithAt(before, -1, VbKeywords.With, false, false, false))
			{
				line = line.Insert(braceIndex, "new[] ");
				braceIndex += "new[] ".Length;
			}
		}
	}
}
