using System;
using System.Collections.Generic;

/// <summary>
/// Expression and line helpers of the statement rewriters: the operand on either side of an
/// operator (bounded by a precedence level), parentheses tests, type-text splitting, comment
/// splitting and the search for neighbouring code lines.
/// </summary>
internal static partial class _g1036
{
	#region Operands

	private static readonly string[] keywordOperators = { "AndAlso", "OrElse", "And", "Or", "Xor", "Mod", "IsNot", "Is", "Like" };
	private static readonly string[] unaryKeywords = { "Not", "New", "new", "AddressOf", "TypeOf", "typeof", "Await", "await", "GetType" };
	private static readonly string[] stopKeywords = { "Then", "To", "Step", "In", "As", "Else", "ElseIf", "Return", "return", "If", "Case", "Select", "While", "Until", "Dim", "Each", "For", "Of", "Throw", "throw", "Call", "Handles", "Implements", "When", "Loop", "Do", "Using", "Set", "Let", "ReDim", "Preserve", "Erase", "RaiseEvent", "Const", "Static", "Private", "Public", "Friend", "Protected", "Shared" };

	private static bool IsWordChar(char c)
	{
		return char.IsLetterOrDigit(c) || c == '_';
	}

	private static int ReadWord(string text, int index)
	{
		int end = index;
		while (end < text.Length && IsWordChar(text[end]))
			end++;
		return end;
	}

	private static int SkipSpaces(string text, int index)
	{
		while (index < text.Length && char.IsWhiteSpace(text[index]))
			index++;
		return index;
	}

	/// <summary>
	/// The precedence level of the binary operator at index and its length, or None with length 0
	/// when no binary operator starts there. An assignment, a lambda arrow, '?', ':' and ','
	/// are not operators here and end an operand.
	/// </summary>
	private static OperatorPrecedence OperatorAt(string text, int index, out int length)
	{
		length = 0;
		if (index >= text.Length)
			return OperatorPrecedence.None;
		string two = index + 1 < text.Length ? text.Substring(index, 2) : text.Substring(index, 1);
		switch (two)
		{
			case "&&":
			case "||":
				length = 2;
				return OperatorPrecedence.LogicalOrHigher;
			case "==":
			case "!=":
			case "<>":
				length = 2;
				return OperatorPrecedence.EqualityOrHigher;
			case "<=":
			case ">=":
				length = 2;
				return OperatorPrecedence.RelationalOrHigher;
			case "<<":
			case ">>":
				if (index + 2 < text.Length && text[index + 2] == '=')
					return OperatorPrecedence.None;
				length = 2;
				return OperatorPrecedence.BitShiftsOrHigher;
			case "??":
				length = 2;
				return OperatorPrecedence.None;
		}
		if (index + 1 < text.Length && text[index + 1] == '=' && "+-*/\\&|^%".IndexOf(text[index]) > -1)
			return OperatorPrecedence.None;
		switch (text[index])
		{
			case '*':
			case '/':
			case '%':
				length = 1;
				return OperatorPrecedence.MultiplicativeOrHigher;
			case '\\':
				length = 1;
				return OperatorPrecedence.VBIntegerDivisionOrHigher;
			case '+':
			case '-':
				length = 1;
				return OperatorPrecedence.AdditiveOrHigher;
			case '<':
			case '>':
				length = 1;
				return OperatorPrecedence.RelationalOrHigher;
			case '&':
			case '|':
			case '^':
				length = 1;
				return OperatorPrecedence.BitwiseOrHigher;
		}
		if (IsWordChar(text[index]) && (index == 0 || !IsWordChar(text[index - 1])))
		{
			int end = ReadWord(text, index);
			string word = text.Substring(index, end - index);
			foreach (string keyword in keywordOperators)
			{
				if (string.Equals(word, keyword, StringComparison.OrdinalIgnoreCase))
				{
					length = word.Length;
					if (keyword == "AndAlso" || keyword == "OrElse")
						return OperatorPrecedence.LogicalOrHigher;
					if (keyword == "Mod")
						return OperatorPrecedence.VBModulusOrHigher;
					if (keyword == "Is" || keyword == "IsNot" || keyword == "Like")
						return OperatorPrecedence.EqualityOrHigher;
					return OperatorPrecedence.BitwiseOrHigher;
				}
			}
		}
		return OperatorPrecedence.None;
	}

	private static bool IsBinaryOperator(string text, int index, out OperatorPrecedence level, out int length)
	{
		level = OperatorAt(text, index, out length);
		return length > 0;
	}

	private static bool IsKeyword(string word, string[] keywords)
	{
		foreach (string keyword in keywords)
		{
			if (string.Equals(word, keyword, StringComparison.OrdinalIgnoreCase))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Reads one operand (unary prefixes, a primary and its member access, call and index
	/// suffixes) starting at index; returns its end, or index when no operand starts there.
	/// </summary>
	private static int ReadOperand(string text, int index)
	{
		int i = SkipSpaces(text, index);
		if (i >= text.Length)
			return index;
		char c = text[i];

		// Unary prefixes.
		if (c == '-' || c == '+' || c == '!' || c == '~')
		{
			if (c == '!' && i + 1 < text.Length && text[i + 1] == '=')
				return index;
			int after = ReadOperand(text, i + 1);
			return after > i + 1 ? after : index;
		}
		if (IsWordChar(c))
		{
			int wordEnd = ReadWord(text, i);
			string word = text.Substring(i, wordEnd - i);
			if (IsKeyword(word, keywordOperators) || IsKeyword(word, stopKeywords))
				return index;
			if (IsKeyword(word, unaryKeywords) && !(word == "GetType" && _g1454._g1506(text, wordEnd) == '('))
			{
				int after = ReadOperand(text, wordEnd);
				// "TypeOf x Is T" keeps its type test.
				if (after > wordEnd && string.Equals(word, "TypeOf", StringComparison.OrdinalIgnoreCase))
				{
					int isPos = SkipSpaces(text, after);
					if (isPos + 2 <= text.Length && string.Compare(text, isPos, "Is", 0, 2, StringComparison.OrdinalIgnoreCase) == 0 && (isPos + 2 == text.Length || !IsWordChar(text[isPos + 2])))
						after = ReadOperand(text, isPos + 2);
				}
				return after > wordEnd ? after : index;
			}
		}

		// The primary.
		int end;
		if (c == '"')
		{
			end = StringTools.IndexOfClosingQuote(text, i);
			if (end == -1)
				return text.Length;
			end++;
			if (end < text.Length && (text[end] == 'c' || text[end] == 'C') && (end + 1 == text.Length || !IsWordChar(text[end + 1])))
				end++;
		}
		else if (c == '\'')
		{
			end = text.IndexOf('\'', i + (i + 1 < text.Length && text[i + 1] == '\\' ? 3 : 2));
			if (end == -1)
				return index;
			end++;
		}
		else if (c == '(' || c == '[' || c == '{')
		{
			BracketType kind = c == '(' ? BracketType.Round : (c == '[' ? BracketType.Square : BracketType.Curly);
			end = _g229._g234(text, i, kind);
			if (end == -1)
				return text.Length;
			end++;
			// A C# cast such as (int)x takes the operand that follows it.
			if (c == '(')
			{
				string inner = text.Substring(i + 1, end - i - 2).Trim();
				if (inner.Length > 0 && IsTypeText(inner) && end < text.Length && (IsWordChar(text[end]) || text[end] == '(' || text[end] == '"'))
				{
					int after = ReadOperand(text, end);
					if (after > end)
						end = after;
				}
			}
		}
		else if (c == '&' && i + 1 < text.Length && "HhOoBb".IndexOf(text[i + 1]) > -1)
			end = ReadWord(text, i + 1);
		else if (IsWordChar(c) || c == '@')
		{
			end = ReadWord(text, c == '@' ? i + 1 : i);
			// Numbers with a decimal point or exponent.
			if (char.IsDigit(c))
			{
				while (end < text.Length && (IsWordChar(text[end]) || (text[end] == '.' && end + 1 < text.Length && char.IsDigit(text[end + 1]))))
					end++;
			}
			// Visual Basic type characters.
			while (end < text.Length && "%&@!#$".IndexOf(text[end]) > -1 && (end + 1 == text.Length || !IsWordChar(text[end + 1])) && !(text[end] == '!' && end + 1 < text.Length && text[end + 1] == '=') && !(text[end] == '&' && end + 1 < text.Length && text[end + 1] == '&'))
			{
				if (text[end] == '&' && end + 1 < text.Length && text[end + 1] == ' ')
					break;
				end++;
			}
			// Generic type arguments of a C# type name, as in List<int>.
			if (end < text.Length && text[end] == '<')
			{
				int close = _g229._g246(text, end);
				if (close > -1 && IsTypeText(text.Substring(end + 1, close - end - 1)))
					end = close + 1;
			}
		}
		else
			return index;

		// Suffixes: member access, calls and indexes.
		while (end < text.Length)
		{
			int next = end;
			if (text[next] == '?' && next + 1 < text.Length && text[next + 1] == '.')
				next++;
			if (text[next] == '.' && next + 1 < text.Length && (IsWordChar(text[next + 1]) || text[next + 1] == '@'))
			{
				end = ReadWord(text, next + 1 + (text[next + 1] == '@' ? 1 : 0));
				if (end < text.Length && text[end] == '<')
				{
					int close = _g229._g246(text, end);
					if (close > -1 && IsTypeText(text.Substring(end + 1, close - end - 1)))
						end = close + 1;
				}
			}
			else if (text[next] == '(' || text[next] == '[')
			{
				int close = _g229._g234(text, next, text[next] == '(' ? BracketType.Round : BracketType.Square);
				if (close == -1)
					return text.Length;
				end = close + 1;
			}
			else
				break;
		}
		return end;
	}

	private static bool IsTypeText(string text)
	{
		foreach (char c in text)
		{
			if (!IsWordChar(c) && c != '.' && c != '<' && c != '>' && c != ',' && c != ' ' && c != '[' && c != ']' && c != '?')
				return false;
		}
		return text.Length > 0;
	}

	/// <summary>
	/// The expression that starts at start, made of operands joined by binary operators that bind
	/// at least as tightly as level; returns its end.
	/// </summary>
	private static int ReadExpression(string text, int start, OperatorPrecedence level)
	{
		int end = ReadOperand(text, start);
		if (end == start)
			return start;
		while (true)
		{
			int opStart = SkipSpaces(text, end);
			OperatorPrecedence opLevel;
			int opLength;
			if (!IsBinaryOperator(text, opStart, out opLevel, out opLength) || opLevel > level)
				return end;
			int next = ReadOperand(text, opStart + opLength);
			if (next == opStart + opLength)
				return end;
			end = next;
		}
	}

	/// <summary>
	/// True when the expression is, at its top level, a comparison or a logical expression: its
	/// operands are joined last by a relational or equality operator ('=' included, Is, IsNot,
	/// Like) or by AndAlso, OrElse, &amp;&amp; or ||, or it is a TypeOf...Is test.
	/// </summary>
	public static bool IsComparisonOrLogical(string expression)
	{
		string text = _g1083(expression);
		int end = ReadOperand(text, 0);
		if (end == 0)
			return false;
		if (end >= text.Length)
			return _g1454._g1466(text, "TypeOf", false, false);
		OperatorPrecedence loosest = OperatorPrecedence.UnaryOps;
		while (true)
		{
			int opStart = SkipSpaces(text, end);
			if (opStart >= text.Length)
				break;
			OperatorPrecedence opLevel;
			int opLength;
			if (text[opStart] == '=' && opStart + 1 < text.Length && text[opStart + 1] != '=' && text[opStart + 1] != '>')
			{
				opLevel = OperatorPrecedence.EqualityOrHigher;
				opLength = 1;
			}
			else if (!IsBinaryOperator(text, opStart, out opLevel, out opLength))
				return false;
			if (opLevel > loosest)
				loosest = opLevel;
			end = ReadOperand(text, opStart + opLength);
			if (end == opStart + opLength)
				return false;
		}
		return loosest == OperatorPrecedence.RelationalOrHigher || loosest == OperatorPrecedence.EqualityOrHigher || loosest == OperatorPrecedence.LogicalOrHigher;
	}

	/// <summary>
	/// Where the expression that ends at end can begin: after the nearest unmatched opening
	/// bracket, ',', ';', '?', ':', assignment or line start before it.
	/// </summary>
	private static int ExpressionRegionStart(string text, int end)
	{
		int depth = 0;
		for (int i = end - 1; i >= 0; i--)
		{
			if (_g1454._g1497(text, i))
				continue;
			char c = text[i];
			if (c == ')' || c == ']' || c == '}')
				depth++;
			else if (c == '(' || c == '[' || c == '{')
			{
				if (depth == 0)
					return i + 1;
				depth--;
			}
			else if (depth == 0)
			{
				if (c == ',' || c == ';' || c == '?' || c == ':')
					return i + 1;
				if (c == '=' && !(i + 1 < text.Length && (text[i + 1] == '=' || text[i + 1] == '>')) && !(i > 0 && "=!<>".IndexOf(text[i - 1]) > -1))
					return i + 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// The operand that ends just before index, extended to the left over operators that bind at
	/// least as tightly as level (None takes every operator).
	/// </summary>
	public static string _g1076(string line, int index, OperatorPrecedence level)
	{
		if (index <= 0 || index > line.Length)
			return "";
		// Splits the text before index into operands and the operators that join them.
		List<int> operandStarts = new List<int>();
		List<OperatorPrecedence> joins = new List<OperatorPrecedence>();
		bool expectOperand = true;
		int pos = ExpressionRegionStart(line, index);
		while (pos < index)
		{
			int start = SkipSpaces(line, pos);
			if (start >= index)
				break;
			if (expectOperand)
			{
				int end = ReadOperand(line, start);
				if (end == start)
				{
					// A keyword or other token that is no operand: the expression starts after it.
					pos = IsWordChar(line[start]) ? ReadWord(line, start) : start + 1;
					operandStarts.Clear();
					joins.Clear();
					continue;
				}
				operandStarts.Add(start);
				pos = Math.Min(end, index);
				expectOperand = false;
			}
			else
			{
				OperatorPrecedence opLevel;
				int opLength;
				if (IsBinaryOperator(line, start, out opLevel, out opLength))
				{
					joins.Add(opLevel);
					pos = start + opLength;
				}
				else
				{
					// Two operands with no operator between them: the earlier ones are not part of it.
					operandStarts.Clear();
					joins.Clear();
					pos = start;
				}
				expectOperand = true;
			}
		}
		if (expectOperand || operandStarts.Count == 0)
			return "";
		int first = operandStarts.Count - 1;
		while (first > 0 && joins[first - 1] <= level)
			first--;
		return line.Substring(operandStarts[first], index - operandStarts[first]).Trim();
	}
	public static string _g1076(string line, int index) => _g1076(line, index, OperatorPrecedence.None);

	/// <summary>
	/// The operand that starts just after index, extended to the right over operators that bind at
	/// least as tightly as level (None takes every operator).
	/// </summary>
	public static string _g1077(string line, int index, OperatorPrecedence level)
	{
		int start = index + 1;
		if (start < 0 || start >= line.Length)
			return "";
		int end = ReadExpression(line, start, level);
		return line.Substring(start, end - start).Trim();
	}
	public static string _g1077(string line, int index) => _g1077(line, index, OperatorPrecedence.None);

	/// <summary>
	/// True when the expression is more than one operand, so that a cast or member access applied
	/// to it needs parentheses around it.
	/// </summary>
	public static bool _g1084(string expression)
	{
		string trimmed = expression.Trim();
		if (trimmed.Length == 0)
			return false;
		if (trimmed[0] == '-' || trimmed[0] == '+' || trimmed[0] == '!' || trimmed[0] == '~')
			return true;
		int end = ReadOperand(trimmed, 0);
		if (end == 0)
			return true;
		if (IsWordChar(trimmed[0]))
		{
			string word = trimmed.Substring(0, ReadWord(trimmed, 0));
			if (IsKeyword(word, unaryKeywords) && word != "GetType")
				return true;
		}
		return end < trimmed.Length;
	}

	public static bool _g1074(string expression) => _g1084(expression);

	/// <summary>True when the whole expression is enclosed in one pair of parentheses.</summary>
	public static bool _g1082(string expression)
	{
		string trimmed = expression.Trim();
		return trimmed.Length > 1 && trimmed[0] == '(' && _g229._g234(trimmed, 0, BracketType.Round) == trimmed.Length - 1;
	}

	/// <summary>The expression without the parentheses that enclose all of it.</summary>
	public static string _g1083(string expression)
	{
		string result = expression.Trim();
		while (_g1082(result))
			result = result.Substring(1, result.Length - 2).Trim();
		return result;
	}

	/// <summary>True when the span [start, end) is directly enclosed by a pair of parentheses.</summary>
	public static bool _g1043(string line, int start, int end)
	{
		return start > 0 && end < line.Length && line[start - 1] == '(' && line[end] == ')' && _g229._g234(line, start - 1, BracketType.Round) == end;
	}

	/// <summary>
	/// The qualifier written before the member name at index ("a.b" for "a.b.c" with index at c),
	/// or "" when the name is not qualified.
	/// </summary>
	public static string Copyright_LorriVik_g1095(string code, int index)
	{
		int dot = index - 1;
		while (dot >= 0 && char.IsWhiteSpace(code[dot]))
			dot--;
		if (dot <= 0 || code[dot] != '.')
			return "";
		if (code[dot - 1] == '?')
			dot--;
		return _g1076(code, dot, OperatorPrecedence.UnaryOps);
	}

	/// <summary>
	/// The position of the argument list's '(' after the name of the function at start, or -1 when
	/// none follows or the name is a member of something else; preceding is the text before it.
	/// </summary>
	public static int _g1046(string line, int start, string function, out string preceding)
	{
		preceding = line.Substring(0, start);
		if (function.IndexOf('.') == -1 && start > 0 && _g1454._g1508(line, start - 1) == '.')
			return -1;
		int after = start + function.Length;
		if (after >= line.Length || _g1454._g1506(line, after) != '(')
			return -1;
		return line.IndexOf('(', after);
	}

	#endregion

	#region Type texts

	/// <summary>
	/// The short name of a type: the last dotted part without type arguments or array brackets,
	/// as in "List" for "System.Collections.Generic.List(Of T)".
	/// </summary>
	public static string Copyright_LorriVik_g1060(string name)
	{
		string typeName;
		string genericPart;
		string arrayPart;
		_g1048(name, out typeName, out genericPart, out arrayPart);
		int dot = typeName.LastIndexOf('.');
		return dot > -1 ? typeName.Substring(dot + 1) : typeName;
	}

	/// <summary>
	/// Splits a type text into its name, its type arguments ("(Of ...)" or "&lt;...&gt;") and its
	/// array part ("()" or "[]" groups).
	/// </summary>
	public static void _g1048(string typeText, out string typeName, out string genericPart, out string arrayPart)
	{
		string text = typeText.Trim();
		genericPart = "";
		arrayPart = "";
		int open = text.IndexOfAny(new char[] { '(', '<', '[' });
		if (open == -1)
		{
			typeName = text;
			return;
		}
		typeName = text.Substring(0, open).Trim();
		string rest = text.Substring(open);
		if (rest[0] == '<')
		{
			int close = _g229._g246(rest, 0);
			if (close > -1)
			{
				genericPart = rest.Substring(0, close + 1);
				rest = rest.Substring(close + 1);
			}
		}
		else if (rest[0] == '(' && _g1454._g1466(rest.Substring(1).TrimStart(), "Of", false, false))
		{
			int close = _g229._g234(rest, 0, BracketType.Round);
			if (close > -1)
			{
				genericPart = rest.Substring(0, close + 1);
				rest = rest.Substring(close + 1);
			}
		}
		arrayPart = rest.Trim();
	}

	/// <summary>Visual Basic array brackets, "()" or "(,)", written as C# brackets.</summary>
	public static string _g1086(string arrayPart)
	{
		return arrayPart.Replace('(', '[').Replace(')', ']');
	}

	/// <summary>C# array brackets written as Visual Basic brackets.</summary>
	public static string Copyright_LorriVik_g1085(string bounds)
	{
		return bounds.Replace('[', '(').Replace(']', ')');
	}

	#endregion

	#region Lines

	/// <summary>The line turned into a comment that keeps its text.</summary>
	public static string _g1053(string line)
	{
		return _g1454._g1461(line) + App._g16 + " " + line.Trim();
	}

	/// <summary>
	/// Writes an assignment to name at the start of the line as "name = ", so that the caller can
	/// test for that exact form.
	/// </summary>
	public static void _g1057(ref string line, string name)
	{
		string trimmed = line.TrimStart();
		if (!_g1454._g1466(trimmed, name, false, false))
			return;
		string rest = trimmed.Substring(name.Length).TrimStart();
		if (rest.Length > 0 && rest[0] == '=' && !(rest.Length > 1 && rest[1] == '='))
			line = _g1454._g1461(line) + name + " = " + rest.Substring(1).TrimStart();
	}

	/// <summary>Splits a trailing comment off the line: line keeps the code, remark the comment.</summary>
	public static void _g1063(ref string line, out string remark)
	{
		remark = "";
		int start = -1;
		string marker = App.Copyright_LorriVik_g1;
		if (marker.Length > 0 && line.IndexOf(marker, StringComparison.Ordinal) > -1)
		{
			for (int i = 0; i < line.Length; i++)
			{
				if (string.CompareOrdinal(line, i, marker, 0, marker.Length) == 0 && !_g1454._g1497(line, i))
				{
					start = i;
					break;
				}
			}
		}
		if (start > -1)
		{
			remark = line.Substring(start);
			line = line.Substring(0, start).TrimEnd();
		}
	}

	private static bool IsCodeLine(string line)
	{
		string trimmed = line.Trim();
		return trimmed.Length > 0 && trimmed != "ignore" && !trimmed.StartsWith(App.Copyright_LorriVik_g1, StringComparison.Ordinal) && !trimmed.StartsWith(App._g16, StringComparison.Ordinal);
	}

	/// <summary>The index of the first non-blank line at or after index, or -1.</summary>
	public static int _g1068(List<string> lines, int index)
	{
		for (int i = Math.Max(index, 0); i < lines.Count; i++)
		{
			if (lines[i].Trim().Length > 0 && lines[i].Trim() != "ignore")
				return i;
		}
		return -1;
	}

	/// <summary>The index of the first code line (not blank, not a comment) at or after index, or -1.</summary>
	public static int _g1069(List<string> lines, int index)
	{
		for (int i = Math.Max(index, 0); i < lines.Count; i++)
		{
			if (IsCodeLine(lines[i]))
				return i;
		}
		return -1;
	}

	/// <summary>The index of the last code line (not blank, not a comment) at or before index, or -1.</summary>
	public static int Copyright_LorriVik_g1070(List<string> lines, int index)
	{
		for (int i = Math.Min(index, lines.Count - 1); i >= 0; i--)
		{
			if (IsCodeLine(lines[i]))
				return i;
		}
		return -1;
	}

	#endregion
}
