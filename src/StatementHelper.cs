using System.Collections.Generic;
using System.Text;

/// <summary>Rewrites of parts of Visual Basic statements that the declaration converter calls.</summary>
internal static class StatementHelper
{
	/// <summary>Takes the attribute blocks ("&lt;...&gt;") off the start of the text, each with its delimiters.</summary>
	public static void ExtractAttributes(ref string text, out List<string> attributeBlocks)
	{
		attributeBlocks = new List<string>();
		string rest = text.TrimStart();
		while (StringFunctions.StartsWith(rest, '<'))
		{
			int close = Brackets.IndexOfClosingAngleBracket(rest, 0);
			if (close == -1)
			{
				break;
			}
			attributeBlocks.Add(rest.Substring(0, close + 1));
			rest = rest.Substring(close + 1).TrimStart();
		}
		if (attributeBlocks.Count > 0)
		{
			text = rest;
		}
	}

	/// <summary>
	/// "TypeOf x != T" becomes "!(TypeOf x == T)", so the caller converts the test as an "is" test;
	/// both positions move with the inserted "!(".
	/// </summary>
	public static void ConvertTypeOfIsNot(ref string text, ref int typeOfIndex, ref int operatorIndex)
	{
		string typeName = Expressions.GetExpressionOnRight(text, operatorIndex + 1, OperatorPrecedence.None);
		int typeEnd = StringFunctions.IndexOf(text, typeName, operatorIndex + 2) + typeName.Length;
		text = text.Insert(typeEnd, ")");
		text = StringFunctions.ReplaceAt(text, operatorIndex, 2, "==");
		text = text.Insert(typeOfIndex, "!(");
		typeOfIndex += 2;
		operatorIndex += 2;
	}

	/// <summary>Removes the parenthesis at openIndex and the one that closes it.</summary>
	public static void RemoveParentheses(ref string text, int openIndex)
	{
		int closeIndex = Brackets.IndexOfClosingParenthesis(text, openIndex);
		if (closeIndex > -1)
		{
			text = text.Remove(closeIndex, 1).Remove(openIndex, 1);
		}
	}

	/// <summary>Removes up to count empty pairs of parentheses ("()") from openIndex on: the extra parentheses after a cast.</summary>
	public static void RemoveParentheses(ref string text, int openIndex, int count)
	{
		for (int i = 0; i < count; i++)
		{
			int closeIndex = Brackets.IndexOfClosingParenthesis(text, openIndex);
			if (closeIndex == -1 || text.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim().Length > 0)
			{
				return;
			}
			text = text.Remove(openIndex, closeIndex - openIndex + 1);
		}
	}

	/// <summary>
	/// True when the brace at braceIndex opens the list of a creation: "new T {", "new T(...) {",
	/// "new T&lt;A&gt;() {" or an anonymous "new {" (an object or collection initializer once its
	/// With or From is gone), not an array creation ("new T[] {") or a bare brace list.
	/// </summary>
	public static bool FollowsCreation(string text, int braceIndex)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(text.Substring(0, braceIndex), @"\bnew(\s+[\w.]+(<[^{}]*>)?\s*(\([^{}]*\))?)?\s*$");
	}

	/// <summary>True when the brace at braceIndex opens an object initializer: a creation's list whose first member is "Name = value".</summary>
	public static bool IsObjectInitializer(string text, int braceIndex)
	{
		int close = Brackets.FindClosing(text, braceIndex, BracketType.Curly);
		if (close == -1 || !FollowsCreation(text, braceIndex))
		{
			return false;
		}
		string[] members = StringTools.Split(text.Substring(braceIndex + 1, close - braceIndex - 1), ',', true);
		return members.Length > 0 && System.Text.RegularExpressions.Regex.IsMatch(members[0], @"^\.?[A-Za-z_]\w*\s*=(?!=)");
	}

	/// <summary>True when the '=' at equalsIndex sets a member in an object initializer ("new T() {Name = value}"), which is no comparison.</summary>
	public static bool IsInitializerAssignment(string text, int equalsIndex)
	{
		bool[] inLiteral = StringTools.LiteralMap(text);
		int memberStart = -1;
		int depth = 0;
		for (int i = equalsIndex - 1; i >= 0; i--)
		{
			char c = text[i];
			if (inLiteral[i])
			{
				continue;
			}
			if (c == ')' || c == ']' || c == '}')
			{
				depth++;
			}
			else if (c == '(' || c == '[')
			{
				if (depth-- == 0)
				{
					return false;
				}
			}
			else if (c == ',' && depth == 0 && memberStart == -1)
			{
				memberStart = i + 1;
			}
			else if (c == '{' && depth-- == 0)
			{
				string member = text.Substring(memberStart == -1 ? i + 1 : memberStart, equalsIndex - (memberStart == -1 ? i + 1 : memberStart)).Trim().TrimStart('.');
				return Identifiers.IsValidIdentifier(member) && FollowsCreation(text, i);
			}
		}
		return false;
	}

	/// <summary>"x As new T(...)" becomes "x As T = new T(...)"; asIndex is the position of "As".</summary>
	public static void ConvertAsNew(ref string text, int asIndex)
	{
		int newIndex = StringTools.IndexOfWord(text, "new", asIndex, false);
		if (newIndex == -1)
		{
			return;
		}
		int typeStart = newIndex + "new".Length;
		string typeName = Identifiers.GetLeadingQualifiedName(text.Substring(typeStart));
		int typeEnd = StringFunctions.IndexOf(text, typeName, typeStart) + typeName.Length;
		if (StringTools.StartsWithAt(text, typeEnd, "(Of ", true, true, false))
		{
			int open = text.IndexOf('(', typeEnd);
			int close = Brackets.IndexOfClosingParenthesis(text, open);
			if (close > -1)
			{
				typeEnd = close + 1;
			}
		}
		string declaredType = text.Substring(typeStart, typeEnd - typeStart).Trim();
		text = text.Substring(0, asIndex) + VbKeywords.As + " " + declaredType + " = new " + text.Substring(typeStart).TrimStart();
	}

	/// <summary>A constant named with a type character ("X% = 1") gets its type as an "As" clause ("X As Integer = 1").</summary>
	public static void NormalizeConstDeclaration(ref string text)
	{
		string name = DeclarationParser.GetDeclaredName(text);
		int nameIndex = StringTools.IndexOfWord(text, name, 0, true);
		int after = nameIndex + name.Length;
		if (nameIndex == -1 || after >= text.Length)
		{
			return;
		}
		string[] characters = { "%", "&", "@", "!", "#", "$" };
		string[] types = { "Integer", "Long", "Decimal", "Single", "Double", "String" };
		int kind = System.Array.IndexOf(characters, text[after].ToString());
		if (kind > -1)
		{
			text = text.Substring(0, after) + " " + VbKeywords.As + " " + types[kind] + text.Substring(after + 1);
		}
	}

	/// <summary>
	/// Takes the array brackets (with any bounds) off the declared name or its type and gives
	/// them in C# brackets: "a(10) As Integer" gives "a As Integer" and "[10]"; "a As Integer(,)"
	/// gives "[,]". The search starts after the text afterText when it is given.
	/// </summary>
	public static void ExtractArrayBrackets(ref string text, out string arrayBrackets, string afterText)
	{
		arrayBrackets = "";
		int searchStart = afterText.Length > 0 ? StringFunctions.IndexOf(text, afterText) + afterText.Length : 0;
		int equalsIndex = StringTools.IndexOfText(text, '=', searchStart);
		int limit = equalsIndex == -1 ? text.Length : equalsIndex;
		StringBuilder brackets = new StringBuilder();
		int open = StringTools.IndexOfText(text, '(', searchStart);
		while (open > -1 && open < limit)
		{
			if (StringTools.StartsWithAt(text, open, "(Of ", false, true, false))
			{
				int skip = Brackets.IndexOfClosingParenthesis(text, open);
				open = skip == -1 ? -1 : StringTools.IndexOfText(text, '(', skip + 1);
				continue;
			}
			int close = Brackets.IndexOfClosingParenthesis(text, open);
			if (close == -1 || close >= limit)
			{
				break;
			}
			brackets.Append("[" + text.Substring(open + 1, close - open - 1) + "]");
			text = text.Remove(open, close - open + 1);
			limit -= close - open + 1;
			open = StringTools.IndexOfText(text, '(', open);
		}
		arrayBrackets = brackets.ToString();
	}

	/// <summary>
	/// The C# rank of an array declared without bounds (the brackets without spaces); its
	/// deferred initializer (" = Split(s, ...)", " = new T() {...}") stays as the caller took it
	/// off, and isArrayInitializer tells a brace list.
	/// </summary>
	public static void ConvertArrayDeclaration(string text, string typeArguments, string vbArrayBrackets, string declaredType, out string arrayBrackets, ref string deferredInitializer, ref bool hasDeferredInitializer, out bool isArrayInitializer)
	{
		arrayBrackets = StringFunctions.RemoveSpaces(vbArrayBrackets);
		isArrayInitializer = hasDeferredInitializer && StringFunctions.EndsWith(deferredInitializer.TrimEnd(), '}');
	}

	/// <summary>
	/// Types the brace lists nested in a collection initializer that stand for arrays: the items
	/// of a list of arrays and the values of a dictionary of arrays get "new T[] ".
	/// closeBrace follows the changes.
	/// </summary>
	public static void ConvertCollectionInitializer(ref string text, string elementType, CollectionKind kind, int openBrace, ref int closeBrace)
	{
		if (openBrace < 0 || closeBrace <= openBrace || kind == CollectionKind.ArrayType || !StringFunctions.EndsWith(elementType.Trim(), ']'))
		{
			return;
		}
		string creation = "new " + elementType.Trim() + " ";
		int braceIndex = openBrace;
		while ((braceIndex = StringTools.IndexOfText(text, '{', braceIndex + 1)) > -1 && braceIndex < closeBrace)
		{
			int depth = 0;
			for (int i = openBrace + 1; i < braceIndex; i++)
			{
				depth += text[i] == '{' ? 1 : text[i] == '}' ? -1 : 0;
			}
			bool isItem = kind == CollectionKind.ListType && depth == 0;
			bool isValue = kind == CollectionKind.DictionaryType && depth == 1 && StringTools.PreviousChar(text, braceIndex - 1) == ',';
			if ((isItem || isValue) && !StringTools.EndsWithAt(text, braceIndex - 1, "]", true, true, true))
			{
				text = text.Insert(braceIndex, creation);
				braceIndex += creation.Length;
				closeBrace += creation.Length;
			}
		}
	}

	/// <summary>
	/// A string initializer in C#: '&amp;' concatenation becomes '+', and a character literal
	/// ("x"c) a string literal.
	/// </summary>
	public static void ConvertStringExpression(ref string value)
	{
		bool[] inLiteral = StringTools.LiteralMap(value);
		StringBuilder result = new StringBuilder();
		for (int i = 0; i < value.Length; i++)
		{
			char c = value[i];
			if (!inLiteral[i] && c == '&' && (i + 1 == value.Length || value[i + 1] != '&') && (i == 0 || value[i - 1] != '&'))
			{
				result.Append('+');
			}
			else if (!inLiteral[i] && (c == 'c' || c == 'C') && i > 0 && inLiteral[i - 1] && value[i - 1] == '"' && (i + 1 == value.Length || !Identifiers.IsIdentifierChar(value[i + 1])))
			{
				continue;
			}
			else
			{
				result.Append(c);
			}
		}
		value = result.ToString();
	}

	/// <summary>
	/// An array creation with its size and an empty list ("New Integer(2) {}", now "new int[2]
	/// {}") loses the list, which C# does not take with a size; true when it did.
	/// </summary>
	public static bool RemoveEmptyList(ref string text, int braceIndex)
	{
		int closeIndex = Brackets.IndexOfClosingBracket(text, braceIndex);
		if (closeIndex == -1 || Brackets.GetInnerText(text, braceIndex, closeIndex).Trim().Length > 0 || !System.Text.RegularExpressions.Regex.IsMatch(text.Substring(0, braceIndex), @"\[[^\[\]]*[^\[\],\s][^\[\]]*\](\[[,\s]*\])*\s*$"))
		{
			return false;
		}
		text = text.Substring(0, braceIndex).TrimEnd() + text.Substring(closeIndex + 1);
		return true;
	}

	/// <summary>
	/// An array creation whose only item is a brace list ("new int[] {{1, 2}}") loses the outer
	/// braces; one with its size and an empty list loses the list (RemoveEmptyList).
	/// </summary>
	public static void RemoveExtraBraces(ref string text, int braceIndex)
	{
		if (RemoveEmptyList(ref text, braceIndex))
		{
			return;
		}
		int closeIndex = Brackets.IndexOfClosingBracket(text, braceIndex);
		if (closeIndex == -1 || !text.Substring(0, braceIndex).TrimEnd().EndsWith("[]"))
		{
			return;
		}
		string inner = Brackets.GetInnerText(text, braceIndex, closeIndex);
		if (StringFunctions.StartsWith(inner, '{') && Brackets.IndexOfClosingBracket(inner, 0) == inner.Length - 1)
		{
			text = text.Substring(0, braceIndex) + inner + text.Substring(closeIndex + 1);
		}
	}

	/// <summary>
	/// Records the For Each variable also under its "WithinLoop" name, as a variable reused by a
	/// loop is recorded, so the loop's lines find its type either way.
	/// </summary>
	public static void RegisterLoopVariable(string header, List<string> lines, int index, string variableName, string typeName, string typeArguments, string arrayBrackets)
	{
		SymbolTable.Current.AddVariable(variableName + LoopMarkers.WithinLoop, 0, typeName, typeArguments, arrayBrackets, true, false, false, false, false);
	}

	/// <summary>
	/// C# does not let a loop body assign its foreach variable. When the body (the lines after the
	/// header up to loopEnd) assigns it, the body works on a copy: its uses are renamed to
	/// name + "Copy", declared as the body's first line.
	/// </summary>
	public static void MoveLoopBody(string header, List<string> lines, int index, int loopEnd, StringBuilder output)
	{
		int inIndex = StringTools.IndexOfWord(header, "in", 0, true);
		string variableName = Identifiers.GetIdentifierOnLeft(header, inIndex - 1);
		if (inIndex == -1 || variableName.Length == 0)
		{
			return;
		}
		bool assigned = false;
		for (int i = index + 1; i < loopEnd; i++)
		{
			string code = StatementClassifier.CodeOf(lines[i]);
			if (StringTools.StartsWithAt(code, 0, variableName, false, false, false) && StringFunctions.StartsWith(code.Substring(variableName.Length).TrimStart(), '=') || StringTools.StartsWithAt(code, 0, "For " + variableName, false, false, false))
			{
				assigned = true;
				break;
			}
		}
		if (!assigned)
		{
			return;
		}
		string copyName = variableName + "Copy";
		for (int i = index + 1; i < loopEnd; i++)
		{
			lines[i] = StringTools.ReplaceWord(lines[i], variableName, copyName, true, false);
		}
		lines.Insert(index + 1, StringTools.GetLeadingWhiteSpace(lines[index + 1 < lines.Count ? index + 1 : index]) + VbKeywords.Dim + " " + copyName + " = " + variableName);
	}

	/// <summary>A cast's target type with its type arguments in the C# form and a Visual Basic type name as C# writes it.</summary>
	public static void NormalizeCastType(ref string typeName)
	{
		Expressions.GetTypeName(typeName, out string name, out string typeArguments, out string arrayBrackets);
		typeName = TypeConverter.ConvertTypeName(name) + TypeArguments.Convert(typeArguments) + arrayBrackets;
	}

	/// <summary>
	/// A type declared without an access modifier gets the one Visual Basic gives it: Public
	/// when nested in another type, Friend ("internal") otherwise.
	/// </summary>
	public static void AddDefaultAccessModifier(ref string header, bool isNested)
	{
		header = StringTools.GetLeadingWhiteSpace(header) + (isNested ? "public " : "internal ") + header.TrimStart();
	}

	/// <summary>"#Const X = value" loses " = value".</summary>
	public static void RemoveConstValue(ref string line)
	{
		int equalsIndex = line.IndexOf('=');
		if (equalsIndex > -1)
		{
			line = line.Substring(0, equalsIndex).TrimEnd();
		}
	}

	/// <summary>Removes what a C# #if condition cannot hold: quotes around a symbol and a line continuation.</summary>
	public static void RemoveInvalidChars(ref string line)
	{
		if (line.IndexOf("_MyType") == -1)
		{
			line = line.Replace("\"", "");
		}
		if (line.TrimEnd().EndsWith(" _"))
		{
			line = line.TrimEnd().Substring(0, line.TrimEnd().Length - 2).TrimEnd();
		}
	}

	/// <summary>
	/// Comparisons of a symbol with True or False become the symbol or its negation ("DEBUG =
	/// True" gives "DEBUG", "DEBUG = False" gives "!DEBUG"): C# conditions test symbols only.
	/// </summary>
	public static void RemoveErrorVars(ref string line)
	{
		foreach (string op in new[] { "<>", "=" })
		{
			foreach (string value in new[] { "True", "False" })
			{
				int index;
				while ((index = StringTools.IndexOfText(line, op + " " + value, 0, false, false)) > -1 || (index = StringTools.IndexOfText(line, op + value, 0, false, false)) > -1)
				{
					int length = StringTools.StartsWithAt(line, index, op + " " + value, false, false, false) ? op.Length + 1 + value.Length : op.Length + value.Length;
					string symbol = Identifiers.GetIdentifierOnLeft(line, index - 1);
					if (symbol.Length == 0)
					{
						break;
					}
					int symbolIndex = StringFunctions.LastIndexOf(line, symbol, index);
					bool negate = op == "=" ^ value == "True";
					line = line.Substring(0, symbolIndex) + (negate ? "!" : "") + symbol + line.Substring(index + length);
				}
			}
		}
	}
}
