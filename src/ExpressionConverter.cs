using System.Collections.Generic;

/// <summary>Whole statements and expressions of the main pass: the first normalization of a line, calls, and declarations with several names.</summary>
internal static class ExpressionConverter
{
	/// <summary>
	/// The first step on a code line: a directive is written in the C# form (#If becomes #if...),
	/// other lines get their reserved words in the Visual Basic case, the C# words of the Visual
	/// Basic literals (Nothing, Me, MyBase, New, True, False, Return), and Await becomes await.
	/// </summary>
	public static void Normalize(ref string line)
	{
		if (StringTools.StartsWithAt(line, 0, '#', true))
			DeclarationConverter.ConvertPreprocessorDirectives(ref line);
		else
		{
			Commands.WriteReservedWordsInTheirCase(ref line);
			DeclarationConverter.ReplaceVbLiterals(ref line);
			MiscellaneousConversion.ConvertAwait(ref line, ConversionStage.Initial);
		}
	}

	/// <summary>
	/// A statement that is not one of the block statements: AddHandler and RemoveHandler become
	/// "+=" and "-=", and a call written without parentheses ("DoWork", "obj.Refresh") gets them.
	/// </summary>
	public static void ConvertCall(ref string line, List<string> lines, ref int lineIndex)
	{
		string code = line.Trim();
		if (StringTools.StartsWithAt(code, 0, "AddHandler", false, false, true) || StringTools.StartsWithAt(code, 0, "RemoveHandler", false, false, true))
		{
			VBSyntaxConverter._g1766(ref line, new _g2133());
			return;
		}
		if (code.Length > 0 && Identifiers.GetLeadingQualifiedName(code) == code)
			line = line.TrimEnd() + "()";
	}

	/// <summary>True when the position lies inside an interpolated string literal ($"...").</summary>
	public static bool IsInsideInterpolation(string line, int position)
	{
		bool[] inLiteral = StringTools.LiteralMap(line);
		if (position < 0 || position >= line.Length || !inLiteral[position])
			return false;
		int start = position;
		while (start > 0 && inLiteral[start - 1])
			start--;
		return start > 0 && line[start - 1] == '$' || start > 1 && line[start - 1] == '@' && line[start - 2] == '$';
	}

	/// <summary>
	/// The names a declaration declares with type characters take the types as As clauses: "Dim
	/// d%, e$" gives "Dim d As Integer, e As String", "Function F%(ByVal n#)" gives "Function
	/// F(ByVal n As Double) As Integer". The characters are removed from the other lines later.
	/// </summary>
	public static void DeclareTypeCharacters(ref string line)
	{
		if (line.IndexOfAny(new[] { '%', '&', '@', '!', '#', '$' }) == -1)
			return;
		List<string> modifiers;
		string rest = LineParser.SkipModifiers(line, out modifiers);
		string keyword = Identifiers.GetLeadingIdentifier(rest);
		string indent = StringTools.GetLeadingWhiteSpace(line);
		string head = string.Join(" ", modifiers.ToArray());
		bool typed = false;
		if (System.Array.Exists(new[] { "Function", "Sub", "Property" }, k => VbText.EqualsIgnoreCase(k, keyword)))
		{
			// The header: the name's type character gives the result type, and the parameters theirs.
			rest = rest.Substring(keyword.Length).TrimStart();
			// The identifier reader takes a '$' as part of the name.
			string name = Identifiers.GetLeadingIdentifier(rest).TrimEnd('$');
			string resultType;
			if (name.Length == 0 || name.Length >= rest.Length || !_g1851._g1903(rest.Substring(0, name.Length + 1), out resultType))
				resultType = "";
			rest = rest.Substring(name.Length + (resultType.Length > 0 ? 1 : 0)).TrimStart();
			string parameters = "";
			if (rest.StartsWith("("))
			{
				int close = Brackets.FindClosing(rest, 0);
				if (close == -1)
					return;
				string[] list = StringTools.Split(rest.Substring(1, close - 1), ',', true);
				for (int i = 0; i < list.Length; i++)
				{
					string parameter = DeclareParameterTypeCharacter(list[i]);
					typed |= parameter != list[i];
					list[i] = parameter;
				}
				parameters = "(" + string.Join(", ", list) + ")";
				rest = rest.Substring(close + 1);
			}
			rest = rest.TrimStart();
			if (resultType.Length > 0 && !StringTools.StartsWithAt(rest, 0, "As", false, false, false))
				rest = "As " + resultType + (rest.Length > 0 ? " " + rest : "");
			if (typed || resultType.Length > 0)
				line = indent + (head + " " + keyword).Trim() + " " + name + parameters + (rest.Length > 0 ? " " + rest : "");
			return;
		}
		if (VbText.EqualsIgnoreCase(keyword, "Dim") || VbText.EqualsIgnoreCase(keyword, "Const"))
		{
			head = (head + " " + keyword).Trim();
			rest = rest.Substring(keyword.Length).TrimStart();
		}
		else if (modifiers.Count == 0 || keyword.Length == 0 || _g666._g674(keyword))
			return;
		string[] declarators = StringTools.Split(rest, ',', true);
		for (int i = 0; i < declarators.Length; i++)
			typed |= DeclareTypeCharacter(ref declarators[i]);
		if (typed)
			line = indent + head + " " + string.Join(", ", declarators);
	}

	/// <summary>A parameter with a type character ("ByVal n#") with the type as an As clause ("ByVal n As Double").</summary>
	private static string DeclareParameterTypeCharacter(string parameter)
	{
		string declarator = parameter.Trim();
		string prefix = "";
		string word;
		while ((word = Identifiers.GetLeadingIdentifier(declarator)).Length > 0 && System.Array.Exists(new[] { "ByVal", "ByRef", "Optional", "ParamArray" }, m => VbText.EqualsIgnoreCase(m, word)))
		{
			prefix += word + " ";
			declarator = declarator.Substring(word.Length).TrimStart();
		}
		return DeclareTypeCharacter(ref declarator) ? prefix + declarator : parameter;
	}

	/// <summary>
	/// A declared name with a type character takes the type as an As clause: "count%" gives "count
	/// As Integer", "names$(9) = x" gives "names(9) As String = x". False when the declarator has none.
	/// </summary>
	private static bool DeclareTypeCharacter(ref string declarator)
	{
		string text = declarator.Trim();
		string name = Identifiers.GetLeadingIdentifier(text).TrimEnd('$');
		string typeName;
		if (name.Length == 0 || name.Length >= text.Length || !_g1851._g1903(text.Substring(0, name.Length + 1), out typeName))
			return false;
		string rest = text.Substring(name.Length + 1);
		string bounds = "";
		if (rest.StartsWith("("))
		{
			int close = Brackets.FindClosing(rest, 0);
			if (close == -1)
				return false;
			bounds = rest.Substring(0, close + 1);
			rest = rest.Substring(close + 1);
		}
		if (StringTools.StartsWithAt(rest.TrimStart(), 0, "As", false, false, false))
			return false;
		declarator = name + bounds + " As " + typeName + (rest.Trim().Length > 0 ? " " + rest.Trim() : "");
		return true;
	}

	/// <summary>
	/// A declaration of several names ("Dim a, b As Integer", "Private x = 1, y = 2") keeps its
	/// first name (with the type the names share), and remaining receives the rest as a
	/// declaration of its own ("" when there is one name).
	/// </summary>
	public static void SplitDeclarators(string keyword, ref string line, out string remaining)
	{
		remaining = "";
		string indent = StringTools.GetLeadingWhiteSpace(line);
		List<string> modifiers;
		string rest = LineParser.SkipModifiers(line, out modifiers);
		string prefix = string.Join(" ", modifiers.ToArray());
		foreach (string word in new[] { "Dim", "Const" })
		{
			if (StringTools.StartsWithAt(rest, 0, word, false, false, false))
			{
				prefix = (prefix + " " + rest.Substring(0, word.Length)).Trim();
				rest = rest.Substring(word.Length).TrimStart();
			}
		}
		if (prefix.Length == 0)
			prefix = keyword;
		List<string> parts = new List<string>();
		// A comma of the value (a query's "Order By a, b") separates no declarators: each declarator starts with its name.
		foreach (string part in StringTools.Split(rest, ',', true))
			if (parts.Count == 0 || System.Text.RegularExpressions.Regex.IsMatch(part, @"^\[?[A-Za-z_]\w*\]?[?!#$%&@]?\s*(\([^()]*\))?\s*(As\b|=|$)", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
				parts.Add(part);
			else
				parts[parts.Count - 1] += ", " + part;
		string[] declarators = parts.ToArray();
		if (declarators.Length < 2)
			return;
		string first = declarators[0];
		if (StringTools.IndexOfWord(first, "As", 0, false) == -1 && first.IndexOf('=') == -1)
		{
			for (int i = 1; i < declarators.Length; i++)
			{
				int asIndex = StringTools.IndexOfWord(declarators[i], "As", 0, false);
				if (asIndex > -1)
				{
					first = first + " " + declarators[i].Substring(asIndex);
					break;
				}
			}
		}
		line = indent + prefix + " " + first;
		remaining = indent + prefix + " " + string.Join(", ", declarators, 1, declarators.Length - 1);
	}
}

/// <summary>The types of expressions, for the steps that choose by type.</summary>
internal static class ExpressionTyper
{
	/// <summary>True for a string literal.</summary>
	public static bool IsStringLiteral(string text)
	{
		string trimmed = text.Trim();
		return trimmed.Length > 1 && trimmed[0] == '"' && StringTools.IndexOfClosingQuote(trimmed, 0) == trimmed.Length - 1;
	}

	/// <summary>The type of the expression as name, type arguments and array suffix (C# forms); skipNames leaves declared names unlooked.</summary>
	public static bool TryGetType(string expression, out string typeName, out string typeArguments, out string arraySuffix, bool skipNames, bool unused)
	{
		return _g1101._g149(expression.Trim(), !skipNames, out typeName, out typeArguments, out arraySuffix);
	}

	/// <summary>The built-in type of a type name, or None.</summary>
	public static PrimitiveType GetPrimitive(string typeName)
	{
		return _g1101._g1141(typeName);
	}
}
