using System.Collections.Generic;
using System.Text;

/// <summary>
/// The statement steps of the main pass (LineConverter): each rewrites one Visual Basic line (or a
/// part of it) as C#. Most stand in the statement rewriters of the _g1323 / VBSyntaxConverter
/// family and the declaration converter.
/// </summary>
internal static class StatementConverter
{
	/// <summary>Members called without parentheses in Visual Basic that C# has to call with "()".</summary>
	private static readonly HashSet<string> ParameterlessMethods = new HashSet<string> { "ToString", "ToUpper", "ToLower", "ToUpperInvariant", "ToLowerInvariant", "Trim", "TrimStart", "TrimEnd", "GetType", "GetHashCode", "ToArray", "ToList", "ToCharArray", "Clear", "Dispose", "Close", "ShowDialog", "Focus", "Refresh", "Invalidate", "ReadLine", "ReadToEnd", "MoveNext", "Clone", "Reverse", "Sort", "Peek", "Pop", "Dequeue", "Read", "Flush", "BeginUpdate", "EndUpdate", "SuspendLayout", "PerformLayout", "DoEvents" };

	/// <summary>Operators, literals and type characters that C# writes otherwise: concatenation with '&amp;', Mod, integer division (a placeholder until the final pass, its operands made integers), date literals, "x$" names.</summary>
	public static void ConvertOperators(ref string line)
	{
		if (line.IndexOf('#') > -1)
			VBSyntaxConverter.ConvertDateLiteralsAndTypeCharacters(ref line);
		ExpressionConverter.DeclareTypeCharacters(ref line);
		VBSyntaxConverter.RemoveIdentifierTypeCharacters(ref line);
		if (line.IndexOf('\\') > -1)
		{
			VBSyntaxConverter.ConvertIntegerDivision(ref line);
			MiscellaneousConversion.ConvertIntegerDivisionOperands(ref line);
		}
		if (line.IndexOf('&') > -1)
		{
			line = StringTools.ReplaceText(line, "&=", "+=", true, true, true);
			int position = -1;
			while ((position = StringTools.IndexOfText(line, '&', position + 1)) > -1)
			{
				bool doubled = position + 1 < line.Length && line[position + 1] == '&' || position > 0 && line[position - 1] == '&';
				if (!doubled)
					line = line.Substring(0, position) + "+" + line.Substring(position + 1);
			}
		}
		if (StringTools.IndexOfWord(line, "Mod", 0, false) > -1)
			VBSyntaxConverter._g1739(ref line);
	}

	/// <summary>Writes out the Imports aliases the line uses, so the steps that follow see the full names.</summary>
	public static void ApplyReplacements(ref string line, Dictionary<string, string> replacements)
	{
		if (replacements.Count > 0 && line.IndexOf('.') > -1)
			TypeRegistry.ApplyAliases(ref line, replacements);
	}

	/// <summary>Puts the Imports aliases back, since C# keeps them as using aliases.</summary>
	public static void RestoreReplacements(ref string line, Dictionary<string, string> replacements)
	{
		foreach (KeyValuePair<string, string> replacement in replacements)
		{
			if (line.IndexOf(replacement.Value + ".", System.StringComparison.Ordinal) > -1)
				line = StringTools.ReplaceText(line, replacement.Value + ".", replacement.Key + ".", true, true, true);
		}
	}

	/// <summary>A line without an access modifier at type level gets the one Visual Basic implies (Public in a structure).</summary>
	public static void ExtractModifiers(ref string line, ref string access)
	{
		_g1323._g1338(ref line, ref access, TypeContext.Instance.CurrentTypeKind == TypeKind.DotNetStructType);
	}

	/// <summary>Qualifies the ".Member" accesses of a With block with its target.</summary>
	public static void QualifyWithTarget(ref string line, string target)
	{
		_g1323._g1361(ref line, target);
	}

	/// <summary>An enum member: its value converted, and the comma that separates it from the next.</summary>
	public static void ConvertEnumMember(ref string line, List<string> lines, int index, PrimitiveType baseType)
	{
		VBSyntaxConverter.Copyright_LorriVik_g1750(ref line, lines, index, baseType);
	}

	/// <summary>The Mid statement (an assignment to Mid(...)) as a call of the conversion helper.</summary>
	public static void ConvertMid(ref string line)
	{
		if (line.IndexOf('(') > -1 && StringTools.StartsWithAt(line, 0, "Mid", true, false, true))
			DeclarationConverter.ConvertMids(ref line);
	}

	/// <summary>The rewriter's bounds step: UBound(a) and LBound(a, 2) as a.GetUpperBound(0) and a.GetLowerBound(1), and "Erase a, b" setting each array to null.</summary>
	public static void ConvertErase(ref string line, List<string> lines, int index)
	{
		VBSyntaxConverter._g1722(ref line);
	}

	/// <summary>"If cond Then" becomes "if (cond)".</summary>
	public static void ConvertIf(ref string line)
	{
		VBSyntaxConverter.ParenthesizeKeywordCondition(ref line);
	}

	/// <summary>"ElseIf cond Then" becomes "else if (cond)".</summary>
	public static void ConvertElseIf(ref string line)
	{
		line = StringTools.ReplaceText(line, "ElseIf", Keywords.ElseSpaceIf, false, false, false);
		VBSyntaxConverter.ParenthesizeKeywordConditionIfPresent(ref line);
	}

	/// <summary>
	/// A numeric For loop as a C# for loop (BasicStatementConverter: "For i As Integer = 1 To n
	/// Step 2" gives "for (int i = 1; i &lt;= n; i += 2)"); indexType receives the loop variable's
	/// type and endValue the end value.
	/// </summary>
	public static void ConvertFor(ref string line, int depth, List<string> lines, int index, StringBuilder output, out string indexType, out string endValue)
	{
		BasicStatementConverter.ConvertForStatement(ref line, lines, index, output, out indexType, out endValue);
	}

	/// <summary>When the loop's end value may change in the body, it is kept in a variable set before the loop.</summary>
	public static void AddForStep(ref string line, string endValue, ref string indexType, List<string> lines, int index, StringBuilder output)
	{
		_g1323.Copyright_LorriVik_g1345(ref line, new _g2133(), endValue, ref indexType, lines, index, output);
	}

	/// <summary>"While cond", "Do While cond" and "Do Until cond" as C# while loops.</summary>
	public static void ConvertWhile(ref string line, List<string> lines, int index, StringBuilder output)
	{
		if (StringTools.StartsWithAt(line, 0, "While", true, false, true))
			line = StringTools.ReplaceText(line, "While", "Do While", false, false, true);
		VBSyntaxConverter.ConvertDoLoopHeader(ref line, lines, index, output);
	}

	/// <summary>"Loop While cond" closes a do loop.</summary>
	public static void ConvertLoopWhile(ref string line)
	{
		VBSyntaxConverter.ConvertLoopWhile(ref line);
	}

	/// <summary>"Loop Until cond" closes a do loop with the negated condition.</summary>
	public static void ConvertLoopUntil(ref string line)
	{
		VBSyntaxConverter.ConvertLoopUntil(ref line);
	}

	/// <summary>
	/// A Select Case line: a switch, or (caseAsIf) nothing when its cases become an if/else chain.
	/// The Select is recorded in the state for its Case and End Select lines.
	/// </summary>
	public static void ConvertSelect(ref string line, List<string> lines, int index, LineConverter.ConversionState state, ref bool openBrace, out bool caseAsIf)
	{
		bool resetFlag = false, isSwitch = false, hasSelect = false;
		VBSyntaxConverter._g1762(ref line, lines, index, "", state.WithTargets, ref resetFlag, ref isSwitch, state.SelectBlocks, ref hasSelect, out caseAsIf);
		SelectInfo select = state.SelectBlocks.Peek();
		select.HasBraces = !caseAsIf && CaseDeclaresLocals(lines, index);
		openBrace = !caseAsIf;
	}

	/// <summary>True when a Case of the Select at index declares a local: its section then needs braces of its own.</summary>
	private static bool CaseDeclaresLocals(List<string> lines, int index)
	{
		int end = _g1936.Copyright_LorriVik_g1950(lines, index);
		int depth = 0;
		for (int i = index + 1; i < end; i++)
		{
			string code = lines[i].Trim();
			if (StringTools.StartsWithAt(code, 0, "Select", false, false, false))
				depth++;
			else if (StringTools.StartsWithAt(code, 0, "End Select", false, false, false))
				depth--;
			else if (depth == 0 && LineParser.IsLocalDeclaration(code))
				return true;
		}
		return false;
	}

	/// <summary>A Case line of a switch: "case value:" lines (isDefault for Case Else).</summary>
	public static void ConvertCaseLabel(ref string line, Stack<SelectInfo> selects, out bool isDefault)
	{
		VBSyntaxConverter.ConvertCaseLabels(ref line, new _g2133 { _g2136 = selects }, out isDefault);
	}

	/// <summary>A Case line of a Select written as an if/else chain (isElse for Case Else).</summary>
	public static void ConvertCaseToIf(ref string line, SelectInfo select, bool isFirstCase, out bool isElse)
	{
		VBSyntaxConverter._g1767(ref line, select._g1846, isFirstCase, select._g1842, out isElse);
	}

	/// <summary>Ends a case section that does not end in a jump with "break;" (after previousLine, its last statement).</summary>
	public static void AppendBreak(StringBuilder output, string previousLine)
	{
		string code = previousLine.Trim();
		foreach (string jump in new[] { "break", "return", "continue", "throw", "goto", "case ", "default:", "switch" })
		{
			if (code.StartsWith(jump, System.StringComparison.Ordinal))
				return;
		}
		output.Append("\r\n" + StringTools.GetLeadingWhiteSpace(previousLine) + "break;");
	}

	/// <summary>Writes the brace that closes the branch before an Else, ElseIf, Catch, Finally or Case line.</summary>
	public static void CloseBefore(string line, StringBuilder output)
	{
		output.Append("\r\n" + StringTools.GetLeadingWhiteSpace(line) + "}");
	}

	/// <summary>An Exit For/Do/While/Select/Try that leaves another block than the innermost one: a goto to the block's end label. False when a plain break does.</summary>
	public static bool ConvertExit(ref string line, LineConverter.ConversionState state, BlockKind kind, string exitStatement)
	{
		return VBSyntaxConverter._g1756(ref line, ref state.ExitLabelCount, state.Blocks, BlockInfo.ToBlockType(kind), exitStatement);
	}

	/// <summary>A Continue For/Do/While of an outer loop: a goto to the loop's continue label. False when a plain continue does.</summary>
	public static bool ConvertContinue(ref string line, LineConverter.ConversionState state, BlockKind kind, string continueStatement)
	{
		return VBSyntaxConverter._g1757(ref line, ref state.ContinueLabelCount, state.Blocks, BlockInfo.ToBlockType(kind), continueStatement);
	}

	/// <summary>
	/// Prepares a With block: target receives its subject; variableName a variable that holds it
	/// when the subject is an expression (with its type in variableType), "" otherwise.
	/// </summary>
	public static void ConvertWithStatement(ref string line, int depth, List<string> lines, int index, StringBuilder output, out string target, out string variableName, out string variableType)
	{
		VBSyntaxConverter._g1761(ref line, lines, index, output, out target, out variableName, out variableType);
	}

	/// <summary>Takes the Handles clause off a method header; handledEvent receives its events ("Button1.Click, Button2.Click").</summary>
	public static void ExtractHandles(ref string line, out bool handlesEvents, out string handledEvent)
	{
		int handlesIndex = StringTools.IndexOfWord(line, "Handles", 0, false);
		handlesEvents = handlesIndex > -1;
		handledEvent = "";
		if (!handlesEvents)
			return;
		string clause = line.Substring(handlesIndex + "Handles".Length);
		int implementsIndex = StringTools.IndexOfWord(clause, "Implements", 0, false);
		string rest = "";
		if (implementsIndex > -1)
		{
			rest = " " + clause.Substring(implementsIndex).Trim();
			clause = clause.Substring(0, implementsIndex);
		}
		handledEvent = clause.Trim();
		line = line.Substring(0, handlesIndex).TrimEnd() + rest;
	}

	/// <summary>The names of overridden object members written with their .NET casing ("tostring(" gives "ToString(").</summary>
	public static void ConvertMethodName(ref string line, bool afterDot)
	{
		_g1323._g1341(ref line, afterDot);
	}

	/// <summary>Index accesses of arrays and of types with a default indexer, and the bounds of array creations, use square brackets.</summary>
	public static void ConvertArrayAccess(ref string line)
	{
		int open = -1;
		while ((open = StringTools.IndexOfText(line, '(', open + 1)) > -1)
		{
			string name = Identifiers.GetTrailingIdentifier(line.Substring(0, open));
			if (name.Length == 0 || open - name.Length > 0 && line[open - name.Length - 1] == '.')
				continue;
			string before = line.Substring(0, open - name.Length).TrimEnd();
			if (before.EndsWith("new") || before.EndsWith("New"))
			{
				// An array creation: the bound groups before the initializer's brace become brackets.
				int groupEnd = open;
				int groups = 0;
				while (groupEnd < line.Length && line[groupEnd] == '(' && !StringTools.StartsWithAt(line, groupEnd, "(Of ", false, true, false))
				{
					int close = Brackets.FindClosing(line, groupEnd);
					if (close == -1)
						break;
					groups++;
					groupEnd = close + 1;
				}
				if (groups > 0 && StringTools.NextChar(line, groupEnd) == '{')
				{
					_g1323._g1362(ref line, open, groups);
					StatementHelper.RemoveEmptyList(ref line, line.IndexOf('{', open));
				}
				continue;
			}
			if (IsIndexable(name))
				_g1323._g1362(ref line, open);
		}
	}

	/// <summary>True for a variable or field that is an array or has a default indexer (a list, dictionary or string).</summary>
	private static bool IsIndexable(string name)
	{
		VariableRecord variable;
		if (!SymbolTable.Current.TryGetVariable(name, out variable))
			return SymbolTable.IsArrayMember(TypeContext.CurrentTypeName, name);
		if (variable.ArrayBrackets.Length > 0)
			return true;
		string typeName = Tokenizer.LastSegment(variable.TypeName, -1);
		if (typeName == "string" || typeName == "String")
			return true;
		System.Type type = KnownTypes.FindFrameworkType(typeName, variable.TypeArguments.Length > 0 ? TypeArguments.Count(variable.TypeArguments) : 0);
		if (type == null)
			return false;
		foreach (System.Reflection.PropertyInfo property in type.GetProperties())
		{
			if (property.GetIndexParameters().Length > 0)
				return true;
		}
		return false;
	}

	/// <summary>Numeric literals with Visual Basic type characters in the C# form.</summary>
	public static void ConvertNumbers(ref string line)
	{
		VBSyntaxConverter.ConvertDateLiteralsAndTypeCharacters(ref line);
	}

	/// <summary>
	/// The value given to a variable of a known type in a declaration or an assignment is fitted
	/// to that type (DeclaredTypeFixer): Nothing gives a value type its default value, a literal
	/// takes the type's suffix ("float f = 1.5F")...
	/// </summary>
	public static void ConvertNothing(ref string line)
	{
		int equals = StringTools.IndexOfText(line, '=', 0);
		if (equals < 1 || "<>!=+-*/\\&|^:".IndexOf(line[equals - 1]) > -1 || equals + 1 < line.Length && (line[equals + 1] == '=' || line[equals + 1] == '>'))
			return;
		string target = line.Substring(0, equals).Trim();
		string name = Identifiers.GetTrailingIdentifier(target);
		// The target is the variable, or (a declaration) its type and name.
		string declaredType = target.Substring(0, target.Length - name.Length).Trim();
		VariableRecord variable;
		if (name.Length == 0 || declaredType.IndexOfAny(new[] { '(', '=', '.', ' ' }) > -1 || !SymbolTable.Current.TryGetVariable(name, out variable) || variable.ArrayBrackets.Length > 0 || variable.TypeArguments.Length > 0)
			return;
		string value = line.Substring(equals + 1).Trim();
		if (value == "null")
		{
			value = Converter.GetDefaultValue(variable.TypeName, variable.TypeArguments, true);
			if (value != "null")
				line = line.Substring(0, equals + 1) + " " + value;
			return;
		}
		if (value.Length > 0 && new DeclaredTypeFixer(variable.TypeName, variable.TypeArguments, "").Fix(ref value, "", false))
			line = line.Substring(0, equals + 1) + " " + value;
	}

	/// <summary>And, Or, Xor, Not, AndAlso and OrElse as C# operators.</summary>
	public static void ConvertLogicalOperators(ref string line)
	{
		// Not binds more loosely than a comparison ("Not a = b" is "!(a == b)"), so the comparisons
		// are written first and the operand of Not takes them in.
		ConvertComparisons(ref line);
		VBSyntaxConverter._g1752(ref line, false);
	}

	/// <summary>Stands for a C# "is" while the comparisons are converted.</summary>
	private const string IsTestMarker = "DorbevoTempIsTest";

	/// <summary>Comparisons (not in a for header): '=' that compares becomes "==", "&lt;&gt;" "!=", Is and IsNot the reference tests.</summary>
	public static void ConvertComparisons(ref string line)
	{
		// A line that a step made into several statements (a ReDim Preserve copy block) is
		// converted statement by statement.
		if (line.IndexOf('\n') > -1)
		{
			string[] statements = line.Split('\n');
			for (int i = 0; i < statements.Length; i++)
				ConvertComparisons(ref statements[i]);
			line = string.Join("\n", statements);
			return;
		}
		// A for or using header is written in the C# form already: its '=' assigns the loop variable or the resource.
		if (line.TrimStart().StartsWith("for (", System.StringComparison.Ordinal) || line.TrimStart().StartsWith("using (", System.StringComparison.Ordinal))
			return;
		// A lower-case "is" is a C# type test written by an earlier run ("x is T"); the rewriter
		// reads Visual Basic's Is without regard to case, so the test is kept out of its sight.
		line = StringTools.ReplaceWord(line, "is", IsTestMarker, true, true);
		VBSyntaxConverter._g1751(ref line, false);
		line = StringTools.ReplaceWord(line, IsTestMarker, "is", true, true);
		// The TypeOf tests it wrote as comparisons become "is" tests, on lines with no call too.
		if (StringTools.IndexOfWord(line, "TypeOf", 0, true) > -1)
			DeclarationConverter.ConvertTypeOfAndGetType(ref line);
		if (Options.ConversionOptions.StrictConversionOfStringComparisons)
			CoalesceStringComparisons(ref line);
	}

	/// <summary>
	/// The strict conversion of Visual Basic string comparisons: as Visual Basic compares Nothing
	/// equal to "", the string operands of "==" and "!=" read null as "" ("(a ?? "") == (b ?? "")").
	/// A literal or null on either side keeps the comparison as it is.
	/// </summary>
	private static void CoalesceStringComparisons(ref string line)
	{
		foreach (string op in new[] { "==", "!=" })
		{
			int index = -1;
			while ((index = _g1454._g1491(line, op, index + 1, true, true)) > -1)
			{
				string left = _g1036._g1076(line, index, OperatorPrecedence.RelationalOrHigher);
				string right = _g1036._g1077(line, index + op.Length - 1, OperatorPrecedence.RelationalOrHigher);
				if (!IsStringOperand(left) || !IsStringOperand(right))
					continue;
				int leftStart = line.LastIndexOf(left, index, System.StringComparison.Ordinal);
				int rightEnd = line.IndexOf(right, index + op.Length, System.StringComparison.Ordinal) + right.Length;
				string comparison = _g2051._g2082(left, true) + " " + op + " ";
				line = line.Substring(0, leftStart) + comparison + _g2051._g2082(right, true) + line.Substring(rightEnd);
				index = leftStart + comparison.Length - 1;
			}
		}
	}

	/// <summary>A string operand that may be null: of type String, no literal, not read as "" already.</summary>
	private static bool IsStringOperand(string operand) => operand.Length > 0 && operand != "null" && !_g1101._g1113(operand) && operand.IndexOf("??") == -1 && _g1101._g1112(operand);

	/// <summary>
	/// Target-typed new in a field or local declaration: the object created is of the type the
	/// declaration names ("List&lt;int&gt; l = new List&lt;int&gt;();"), so "new()" says it
	/// ("List&lt;int&gt; l = new();"). Arrays, var and other types keep their creation.
	/// </summary>
	public static void UseTargetTypedNew(ref string line)
	{
		int equals = _g1454._g1491(line, "= new ", 0, true, true);
		if (equals == -1)
			return;
		int typeStart = equals + "= new ".Length;
		int typeEnd = typeStart;
		int depth = 0;
		while (typeEnd < line.Length && (depth > 0 || (line[typeEnd] != '(' && line[typeEnd] != '{')))
		{
			if (line[typeEnd] == '<')
				depth++;
			else if (line[typeEnd] == '>')
				depth--;
			typeEnd++;
		}
		string createdType = line.Substring(typeStart, typeEnd - typeStart).Trim();
		string declared = line.Substring(0, equals).TrimEnd();
		int nameStart = declared.LastIndexOf(' ');
		if (typeEnd == line.Length || createdType.Length == 0 || createdType.IndexOf('[') > -1 || nameStart == -1 || !(" " + declared.Substring(0, nameStart).Trim()).EndsWith(" " + createdType))
			return;
		line = line.Substring(0, typeStart - 1) + (line[typeEnd] == '(' ? "" : "() ") + line.Substring(typeEnd).TrimStart();
	}

	/// <summary>Concatenations of characters and strings keep string semantics (a char operand gets ToString()).</summary>
	public static void ConvertConcatenation(ref string line)
	{
		if (line.IndexOf('+') > -1 && line.IndexOf('"') > -1)
			VBSyntaxConverter.ConvertCharLiteralsInConcatenation(ref line);
	}

	/// <summary>"x = x &amp; y" and "x = x + 1" as compound assignments.</summary>
	public static void ConvertAssignment(ref string line)
	{
		// The rewriter reads a finished statement ("x = x + 1;"); the main pass adds the ';' after it.
		bool ended = line.TrimEnd().EndsWith(";");
		string statement = ended ? line : line.TrimEnd() + ";";
		VBSyntaxConverter._g1753(ref statement);
		line = ended ? statement : statement.TrimEnd().TrimEnd(';');
	}

	/// <summary>GetType(T) as typeof(T), a Visual Basic type keyword written as C# does (typeof(Integer) gives typeof(int)).</summary>
	public static void ConvertGetType(ref string line)
	{
		DeclarationConverter.ConvertTypeOfAndGetType(ref line);
		int index = -1;
		while ((index = StringTools.IndexOfWord(line, "typeof", index + 1, true)) > -1)
		{
			int open = index + "typeof".Length;
			int close = open < line.Length && line[open] == '(' ? Brackets.IndexOfClosingBracket(line, open) : -1;
			if (close == -1)
				continue;
			string operand = line.Substring(open + 1, close - open - 1);
			int nameEnd = operand.IndexOfAny(new[] { '[', '?' });
			string name = nameEnd == -1 ? operand : operand.Substring(0, nameEnd);
			line = line.Substring(0, open + 1) + TypeConverter.ConvertTypeName(name) + operand.Substring(name.Length) + line.Substring(close);
		}
	}

	/// <summary>"TypeOf x Is T" as "x is T".</summary>
	public static void ConvertTypeOf(ref string line)
	{
		DeclarationConverter.ConvertTypeOfAndGetType(ref line);
	}

	/// <summary>A line continuation left at the end of the line is dropped.</summary>
	public static void ConvertUnderscores(ref string line)
	{
		if (line.EndsWith(" _"))
			line = line.Substring(0, line.Length - 2).TrimEnd();
	}

	/// <summary>Division ("/"), which gives a fraction in Visual Basic, made floating-point division in C#.</summary>
	public static void ConvertDivision(ref string line, bool isDeclaration)
	{
		MiscellaneousConversion.ConvertFloatingPointDivision(ref line, isDeclaration);
	}

	/// <summary>A power (System.Math.Pow, a double) assigned to an integer variable is cast to the variable's type.</summary>
	public static void ConvertExponent(ref string line)
	{
		int pow = StringTools.IndexOfText(line, "System.Math.Pow(", 0, true, true);
		int equals = StringTools.IndexOfText(line, '=', 0);
		if (pow == -1 || equals == -1 || pow < equals || line.Substring(equals + 1, pow - equals - 1).Trim().Length > 0)
			return;
		if (Brackets.FindClosing(line, line.IndexOf('(', pow)) != line.TrimEnd().TrimEnd(';').Length - 1)
			return;
		string target = line.Substring(0, equals).Trim();
		string typeName = Identifiers.GetTrailingIdentifier(target) == target ? SymbolTable.Current.GetVariableType(target) : target.Substring(0, target.LastIndexOf(' ')).Trim();
		if (_g1101._g1117(typeName))
			line = line.Substring(0, pow) + "(" + typeName + ")" + line.Substring(pow);
	}

	/// <summary>
	/// With Option Strict Off, a member used late-bound on an Object variable gets a note: C#
	/// needs the variable to be dynamic.
	/// </summary>
	public static void AddLateBindingNotes(ref string line)
	{
		foreach (string name in SymbolTable.Current.ObjectVariableNames())
		{
			if (DeclarationHelper.IsLateBoundUse(line, name))
			{
				Messages.Add(MessageKind.OpStrict);
				return;
			}
		}
	}

	/// <summary>"new T" without arguments gets its parentheses; generic arguments and array creations take the C# form.</summary>
	public static void ConvertParentheses(ref string line)
	{
		// The array creations are written by now (ConvertArrayCreation): a list after a creation is an initializer.
		if (StringTools.IndexOfWord(line, "new", 0, true) > -1)
			DeclarationConverter.ConvertNewExpressions(ref line, true);
	}

	/// <summary>Parameterless methods that Visual Basic calls without parentheses ("s.Trim") are called with "()".</summary>
	public static void ConvertMemberCalls(ref string line)
	{
		int dot = -1;
		while ((dot = StringTools.IndexOfText(line, '.', dot + 1)) > -1)
		{
			string member = Identifiers.GetLeadingIdentifier(line.Substring(dot + 1));
			if (member.Length == 0 || !ParameterlessMethods.Contains(member))
				continue;
			int after = dot + 1 + member.Length;
			if (after < line.Length && (line[after] == '(' || Identifiers.IsIdentifierChar(line[after]) || StringTools.NextChar(line, after) == '(' || StringTools.NextChar(line, after) == '='))
				continue;
			line = line.Insert(after, "()");
		}
	}

	/// <summary>VB keywords that C# writes otherwise in statements (Me, MyBase, Nothing...).</summary>
	public static void ConvertKeywords(ref string line)
	{
		_g1323.Copyright_LorriVik_g1355(ref line);
		line = StringTools.ReplaceWord(line, "MyClass", "this", true, true);
	}

	/// <summary>Names of nested types written with the casing they are declared with (C# names are case-sensitive).</summary>
	public static void QualifyNestedTypes(ref string line, bool keepNames)
	{
		if (keepNames)
			return;
		List<string> nestedTypes;
		if (!CodeDetails.TryGetNestedTypes(TypeContext.Instance.GetCurrentTypeName(), out nestedTypes))
			return;
		foreach (string nestedType in nestedTypes)
			line = StringTools.ReplaceWord(line, nestedType, nestedType, true, false);
	}

	/// <summary>
	/// A default-member access written as a call ("ConfigurationManager.AppSettings(key)") as an
	/// indexer ("ConfigurationManager.AppSettings[key]"); name stands at start and ends at end
	/// (BasicStatementConverter.ConvertIndexerCall).
	/// </summary>
	public static void ConvertIndexer(ref string line, string name, ref int start, ref int end, int maximumArguments, int minimumArguments, string defaultMember, bool skipSelfReference, bool preserveCase, bool unusedOption, bool allowExtraArguments, bool keepDefaultMember)
	{
		BasicStatementConverter.ConvertIndexerCall(ref line, name, ref start, ref end, maximumArguments, minimumArguments, defaultMember, skipSelfReference, preserveCase, unusedOption, allowExtraArguments, keepDefaultMember);
	}

	/// <summary>CType and DirectCast calls left on the line as C# casts.</summary>
	public static void ConvertCasts(ref string line)
	{
		DeclarationConverter.ConvertCasts(ref line);
	}

	/// <summary>Cast markers left by the conversion become casts.</summary>
	public static void FinalizeCasts(ref string line)
	{
		DeclarationConverter.ConvertCastMarkers(ref line);
	}

	/// <summary>A call of the base class's Finalize is commented out: the destructor calls it.</summary>
	public static void FinalizeCalls(ref string line)
	{
		DeclarationConverter.ConvertFinalizeCall(ref line);
	}

	/// <summary>Nullable(Of T) written as "T?".</summary>
	public static void FinalizeNew(ref string line)
	{
		DeclarationConverter.ConvertNullableTypes(ref line);
	}

	/// <summary>Array ranks written "[ , ]" in the final form "[,]", without zero lower bounds.</summary>
	public static void FinalizeArrays(ref string line)
	{
		if (line.IndexOf('[') > -1)
			_g1323._g1347(ref line);
	}

	/// <summary>Comparisons with null of a negated group: "!(x == null)" becomes "x != null".</summary>
	public static void FinalizeNulls(ref string line)
	{
		if (line.IndexOf("!(", System.StringComparison.Ordinal) > -1)
			VBSyntaxConverter._g1752(ref line, true);
	}

	/// <summary>Comparisons with true are dropped and comparisons with false become negations.</summary>
	public static void FinalizeBooleans(ref string line)
	{
		if (line.IndexOf("== true", System.StringComparison.Ordinal) > -1 && line.IndexOf('?') == -1)
			line = line.Replace(" == true)", ")");
	}

	/// <summary>Multi-line string literals held by markers become verbatim (or raw) C# literals.</summary>
	public static void FinalizeStrings(ref string line)
	{
		DeclarationConverter.ConvertMultilineStringLiterals(ref line);
	}

	/// <summary>Visual Basic character literals ("a"c) become C# character literals ('a').</summary>
	public static void FinalizeChars(ref string line)
	{
		int quote = -1;
		while ((quote = StringTools.IndexOfText(line, '"', quote + 1)) > -1)
		{
			int close = StringTools.IndexOfClosingQuote(line, quote);
			if (close == -1)
				return;
			if (close + 1 < line.Length && (line[close + 1] == 'c' || line[close + 1] == 'C') && (close + 2 >= line.Length || !Identifiers.IsIdentifierChar(line[close + 2])))
			{
				string content = line.Substring(quote + 1, close - quote - 1);
				string character = content == "\"\"" ? "\"" : content == "'" ? "\\'" : content;
				line = line.Substring(0, quote) + "'" + character + "'" + line.Substring(close + 2);
				close = quote + character.Length + 1;
			}
			quote = close;
		}
	}

	/// <summary>A label that ends the line ("Done:") stays; a goto keeps the label's name.</summary>
	public static void FinalizeLabels(ref string line)
	{
		MiscellaneousConversion.ConvertGoTo(ref line);
	}
}
