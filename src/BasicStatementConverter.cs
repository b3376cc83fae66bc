/*
 * Rewrites pieces of one source line, passed by ref, for the output language set in
 * App.OutputLanguage. CTypeDynamic calls become casts, and comparisons of string expressions with
 * Nothing become comparisons with an empty string literal. Parenthesised indexer and character
 * access becomes square brackets, or Java getter, setter and charAt calls, and a For ... To ...
 * Step header becomes a three-part for header. Each routine finds matches by index, edits the line
 * in place and resumes from the last match, so later positions depend on earlier edits, and every
 * scanning while loop stops early when App.IsCancelled is set. ConvertForStatement also registers
 * a typed index variable with LocalVariables and passes the rebuilt header to ConvertForLoopBody
 * once LoopHelper finds the loop end.
 */
using System.Collections.Generic;
using System.Text;

static partial class BasicStatementConverter
{
	/// <summary>
	/// Handles two call shapes: CTypeDynamic(Of T)(value) and CTypeDynamic(value, GetType(T)). Both
	/// become (T)value, or (T)(value) when ExpressionHelper.NeedsParentheses reports true for the
	/// value. For example, "Microsoft.VisualBasic.Conversion.CTypeDynamic(x, GetType(Integer))"
	/// becomes "(Integer)x", with the type text copied unchanged.
	/// </summary>
	public static void ConvertCTypeDynamic(ref string line)
	{
		// Cheap exits: a line with no parenthesis cannot hold a call, and a line shorter than the
		// qualified name cannot contain it.
		if (line.IndexOf('(') == -1)
			return;
		if (line.Length < "Microsoft.VisualBasic.Conversion.CTypeDynamic".Length)
			return;
		int callIndex;
		callIndex = -1;
		// Searching resumes at callIndex + 1, so a call nested inside a converted value is still
		// found on a later pass, because the cast text now starts at callIndex.
		while ((callIndex = StringHelper.IndexOfWholeWord(line, "Microsoft.VisualBasic.Conversion.CTypeDynamic", callIndex + 1, false, false)) > -1)
		{
			if (App.IsCancelled)
				return;
			// A match not followed by '(' ends the whole method, so later occurrences on the line
			// are left as they are.
			if (StringHelper.NextNonSpaceChar(line, callIndex + "Microsoft.VisualBasic.Conversion.CTypeDynamic".Length) != '(')
				return;
			int openIndex, argumentsIndex;
			string value, typeName;
			string converted;
			string arguments;
			string[] argumentParts;
			string typeArgument, valueText;
			int closeIndex;
			int typeOpenIndex;
			string typeText;
			int callCloseIndex;
			openIndex = line.IndexOf('(', callIndex + "Microsoft.VisualBasic.Conversion.CTypeDynamic".Length);
			// "Of " right after the opening parenthesis marks the generic form. The type list's
			// closing parenthesis must then be followed by a second parenthesis holding the value.
			if (StringHelper.StartsWithIgnoreCase(line.Substring(openIndex + 1).TrimStart(new char[0]), "Of ", false, false))
			{
				argumentsIndex = Brackets.FindClosing(line, openIndex, BracketKind.Round);
				if (argumentsIndex > -1 && StringHelper.NextNonSpaceChar(line, argumentsIndex + 1) == '(')
				{
					argumentsIndex = line.IndexOf('(', argumentsIndex + 1);
					value = Brackets.GetContents(line, argumentsIndex, BracketKind.Round).Trim();
					if (value.Length > 0)
					{
						// The type name is the first parenthesis contents with the leading "Of "
						// cut off.
						typeName = Brackets.GetContents(line, openIndex, BracketKind.Round).Trim().Substring("Of ".Length);
						if (ExpressionHelper.NeedsParentheses(value))
							converted = "(" + typeName + ")(" + value + ")";
						else
							converted = "(" + typeName + ")" + value;
						closeIndex = Brackets.FindClosing(line, argumentsIndex, BracketKind.Round);
						// The replaced range runs from the start of the qualified name through the
						// value's closing parenthesis inclusive, which is why the length adds 1.
						StringHelper.ReplaceRange(ref line, callIndex, 1 + closeIndex - callIndex, converted);
					}
				}
			}
			else
			{
				arguments = Brackets.GetContents(line, openIndex, BracketKind.Round).Trim();
				if (arguments.Length > 0)
				{
					// The split ignores commas inside nested brackets, so a value such as f(a, b)
					// counts as one argument. Only exactly two arguments are converted.
					argumentParts = StringHelper.SplitOutsideBrackets(arguments, ',', false);
					if (argumentParts.Length == 2)
					{
						typeArgument = argumentParts[1].Trim();
						// The GetType( prefix is matched with exact case, so other spellings leave
						// the call unchanged.
						if (StringMatch.StartsWithExact(typeArgument, "GetType("))
						{
							valueText = argumentParts[0].Trim();
							typeOpenIndex = typeArgument.IndexOf('(');
							typeText = Brackets.GetContents(typeArgument, typeOpenIndex, BracketKind.Round).Trim();
							if (ExpressionHelper.NeedsParentheses(valueText))
								converted = "(" + typeText + ")(" + valueText + ")";
							else
								converted = "(" + typeText + ")" + valueText;
							callCloseIndex = Brackets.FindClosing(line, openIndex, BracketKind.Round);
							StringHelper.ReplaceRange(ref line, callIndex, 1 + callCloseIndex - callIndex, converted);
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// Replaces Nothing with an empty string literal in comparisons whose left side is judged to be
	/// a string.
	/// </summary>
	private static void ConvertNothingStringComparisons(ref string line)
	{
		// Only lines holding '=' or '<' can contain the comparisons searched for.
		if (line.IndexOf('=') > -1 || line.IndexOf('<') > -1)
		{
			int operatorIndex;
			string expression, expressionType;
			foreach (string comparison in Copyright_LorriVik_m15)
			{
				// Each list entry glued directly to Nothing first gets a space, so the single
				// search pattern below finds both spellings.
				StringHelper.ReplaceAll(ref line, comparison + Keywords.Nothing, comparison + " " + Keywords.Nothing, true, false, false);
				operatorIndex = -1;
				while ((operatorIndex = StringHelper.IndexOfIgnoreCase(line, comparison + " " + Keywords.Nothing, operatorIndex + 1, false, false)) > -1)
				{
					if (App.IsCancelled)
						return;
					// The expression before the operator is typed by TypeHelper, and only a String
					// kind triggers the change. The offset operatorIndex + 3 assumes a
					// two-character entry, so Nothing starts three characters in. For "s <>
					// Nothing" with the operator at 2, Nothing at 5 becomes "".
					expression = ExpressionHelper.GetPrecedingExpression(line, operatorIndex, ExpressionScope.None);
					if (expression.Length > 0)
					{
						expressionType = TypeHelper.GetExpressionType(expression, true);
						if (expressionType.Length > 0 && TypeHelper.GetTypeKind(expressionType) == PrimitiveType.String)
							StringHelper.ReplaceRange(ref line, operatorIndex + 3, Keywords.Nothing.Length, "\"\"");
					}
					else if (StringMatch.EndsWithChar(line.Substring(0, operatorIndex).TrimEnd(new char[0]), '$'))
						StringHelper.ReplaceRange(ref line, operatorIndex + 3, Keywords.Nothing.Length, "\"\"");
				}
			}
		}
	}


	/// <summary>
	/// Turns name(args), or name.defaultMember(args), starting at startIndex into square-bracket
	/// indexing, or into Java getter or setter calls on defaultMember. A conversion happens only
	/// when the argument count passes the limits. The line is returned through ref.
	/// </summary>
	public static void ConvertIndexerCall(ref string line, string name, ref int startIndex, ref int endIndex, int maximumArguments, int minimumArguments, string defaultMember, bool skipSelfReference, bool preserveCase, bool unusedOption, bool allowExtraArguments, bool keepDefaultMember)
	{
		// A base call followed by '(' is left alone, as is a Me reference when skipSelfReference
		// is set.
		if (name == "base" && endIndex < line.Length && StringHelper.NextNonSpaceChar(line, endIndex) == '(')
			return;
		if (skipSelfReference && StringHelper.EqualsIgnoreCase(name, Keywords.Me) && StringMatch.StartsWithExact(line.Substring(startIndex), Keywords.Me))
			return;
		// Text directly after New is a constructor call, not an indexer.
		if (StringMatch.EndsWithExact(line.Substring(0, startIndex).TrimEnd(new char[0]), Keywords.New))
			return;
		int memberIndex, openIndex;
		memberIndex = -1;
		openIndex = -1;
		// The explicit form name.defaultMember starts exactly at startIndex. memberIndex then
		// points at the dot between them.
		if (StringHelper.IndexOfIgnoreCase(line, name + "." + defaultMember, startIndex, false, false) == startIndex)
		{
			memberIndex = startIndex + name.Length;
			if (memberIndex > 0)
			{
				int searchIndex, genericOpenIndex, genericCloseIndex;
				bool isGeneric;
				// This assumes endIndex sits on that dot. With "list.Item(0)", name "list",
				// endIndex 4 and defaultMember "Item", searchIndex is 9, just past "Item".
				searchIndex = endIndex + 1 + defaultMember.Length;
				// "(Of " introduces type arguments. The indexer arguments are then the next
				// parenthesis after their closing one.
				isGeneric = StringHelper.StartsWithIgnoreCase(line.Substring(searchIndex).TrimStart(new char[0]), "(Of ", false, false);
				if (isGeneric)
				{
					genericOpenIndex = line.IndexOf('(', searchIndex);
					genericCloseIndex = Brackets.FindClosing(line, genericOpenIndex, BracketKind.Round);
					if (genericCloseIndex > -1 && StringHelper.NextNonSpaceChar(line, genericCloseIndex + 1) == '(')
						openIndex = line.IndexOf('(', genericCloseIndex + 1);
				}
				else
					openIndex = line.IndexOf('(', memberIndex);
			}
		}
		else
		{
			bool isGenericName;
			int nameOpenIndex, nameCloseIndex;
			isGenericName = StringHelper.StartsWithIgnoreCase(line.Substring(endIndex).TrimStart(new char[0]), "(Of ", false, false);
			if (isGenericName)
			{
				nameOpenIndex = line.IndexOf('(', endIndex);
				nameCloseIndex = Brackets.FindClosing(line, nameOpenIndex, BracketKind.Round);
				if (nameCloseIndex > -1 && StringHelper.NextNonSpaceChar(line, nameCloseIndex + 1) == '(')
					openIndex = line.IndexOf('(', nameCloseIndex + 1);
			}
			else if (StringHelper.NextNonSpaceChar(line, startIndex + name.Length) == '(')
				openIndex = line.IndexOf('(', startIndex + name.Length);
		}
		// With no argument list found there is nothing to convert.
		if (openIndex == -1)
			return;
		string precedingText;
		// Lines whose text before the name starts with redim or preserve are skipped.
		if (startIndex > 0)
		{
			precedingText = line.Substring(0, startIndex - 1);
			if (StringHelper.StartsWithWord(precedingText, "redim ", false, false) || StringHelper.StartsWithWord(precedingText, "preserve ", false, false))
				return;
		}
		string arguments;
		arguments = Brackets.GetContents(line, openIndex, BracketKind.Round).Trim();
		// Empty argument lists and lists starting with Keywords.ExcludedArgumentKeyword are left
		// unchanged.
		if (arguments.Trim().Length > 0 && !StringHelper.StartsWithIgnoreCase(arguments, Keywords.ExcludedArgumentKeyword + " ", false, false))
		{
			int argumentCount;
			// Top-level commas give the count, which must be at least minimumArguments, and at
			// most maximumArguments unless allowExtraArguments is set.
			argumentCount = StringHelper.SplitOutsideBrackets(arguments, ',', false).Length;
			if (argumentCount < minimumArguments)
				return;
			if (argumentCount > maximumArguments && !allowExtraArguments)
				return;
			if (App.OutputLanguage == CodeLanguage.JavaCode)
			{
				// Java needs the member spelled out. For "list(0)" with openIndex 4, ".Item" is
				// inserted, memberIndex becomes 4 (the dot) and openIndex 9 (the moved
				// parenthesis).
				if (memberIndex == -1)
				{
					line = line.Insert(openIndex, "." + defaultMember);
					memberIndex = openIndex;
					openIndex = memberIndex + 1 + defaultMember.Length;
				}
				string accessorTarget, accessorValue;
				// A use that TryGetAccessor recognises becomes a setter call built from the value
				// and target it reports. Otherwise the getter prefix is inserted right after the
				// dot.
				if (JavaAccessors.TryGetAccessor(line, defaultMember, memberIndex + 1, out accessorTarget, out accessorValue))
					JavaSetterConverter.ConvertToSetter(ref line, defaultMember, memberIndex + 1, accessorValue, accessorTarget, Keywords.SetterPrefix + defaultMember);
				else
				{
					line = line.Insert(memberIndex + 1, Keywords.GetterPrefix);
					StringHelper.ReplaceAll(ref line, Keywords.GetterPrefix + defaultMember, Keywords.GetterPrefix + defaultMember, true, false, false);

				}
			}
			else
			{
				// After the first list becomes brackets, further directly following parentheses
				// are converted while TypeHelper reports indexers, or TypeConverter says the
				// identifier is an array for that argument count.
				BracketConverter.ToSquareBrackets(ref line, openIndex, 1);
				int closeIndex;
				closeIndex = Brackets.FindClosing(line, openIndex, BracketKind.Square);
				while (closeIndex + 1 < line.Length && StringHelper.NextNonSpaceChar(line, closeIndex + 1) == '(')
				{
					if (App.IsCancelled)
						return;
					int nextOpenIndex;
					nextOpenIndex = line.IndexOf('(', closeIndex + 1);
					string identifier, identifierArguments, indexers;
					if (!TypeHelper.TryParseIdentifier(line.Substring(startIndex, 1 + closeIndex - startIndex), true, out identifier, out identifierArguments, out indexers))
						break;
					if (indexers.Length > 0)
					{
						int bracketCount;
						// One group more than the number of ")(" junctions. For example, "(1)(2)"
						// has one junction and gives 2.
						bracketCount = 1 + StringHelper.CountOccurrences(indexers, ")(", false, false, false);
						BracketConverter.ToSquareBrackets(ref line, nextOpenIndex, bracketCount);
						closeIndex = Brackets.FindClosing(line, nextOpenIndex, BracketKind.Square);
					}
					else if (TypeConverter.IsArray(identifier, ArgumentHelper.CountArguments(identifierArguments)))
					{
						BracketConverter.ToSquareBrackets(ref line, nextOpenIndex, 1);
						closeIndex = Brackets.FindClosing(line, nextOpenIndex, BracketKind.Square);
					}
					else
						break;
				}
				// keepDefaultMember keeps or adds ".defaultMember" before the brackets. Otherwise
				// a written one is removed together with its dot, hence the length plus 1.
				if (keepDefaultMember)
				{
					if (memberIndex == -1)
					{
						line = line.Insert(openIndex, "." + defaultMember);
					}
				}
				else
				{
					if (memberIndex > 0)
						line = line.Remove(memberIndex, defaultMember.Length + 1);
				}

			}
			// Restores the given casing of name when the line holds it with different case, unless
			// preserveCase is set.
			if (!preserveCase && startIndex < line.Length && !StringMatch.StartsWithExact(line.Substring(startIndex), name) && StringHelper.StartsWithIgnoreCase(line.Substring(startIndex), name, false, false))
				StringHelper.ReplaceRange(ref line, startIndex, name.Length, name);
		}

	}


	/// <summary>
	/// Four passes make single-argument character indexing use [i], or .charAt(i) for Java. The
	/// passes cover target.Chars(i), a string literal followed by (i), a parameterless string
	/// function call followed by (i), and a string function call with arguments followed by (i).
	/// </summary>
	public static void ConvertCharsAccess(ref string line)
	{
		if (line.IndexOf('(') == -1)
			return;
		int charsIndex;
		int openIndex;
		string argument, target;
		int targetIndex;
		int closeIndex;
		int castEndIndex;
		string charTypeName;
		if (line.IndexOf('.') > -1)
		{
			charsIndex = -1;
			while (line.Length > charsIndex + 1 && (charsIndex = StringHelper.IndexOfIgnoreCase(line, ".Chars", charsIndex + 1, false, false)) > -1)
			{
				if (App.IsCancelled)
					return;
				openIndex = -1;
				if (StringHelper.NextNonSpaceChar(line, charsIndex + ".Chars".Length) == '(')
				{
					openIndex = line.IndexOf('(', charsIndex);
					argument = Brackets.GetContents(line, openIndex, BracketKind.Round).Trim();
					if (argument.Length > 0 && StringHelper.SplitOutsideBrackets(argument, ',', false).Length == 1)
					{
						// The target before .Chars is wrapped in a cast to the char type name. The
						// cast shifts text, so charsIndex and openIndex are found again after the
						// target.
						target = ExpressionHelper.GetPrecedingExpression(line, charsIndex, ExpressionScope.None);
						if (target.Length > 0)
						{
							targetIndex = StringMatch.LastIndexOfBefore(line, target, charsIndex);
							closeIndex = Brackets.FindClosing(line, openIndex, BracketKind.Round);
							castEndIndex = closeIndex + 1;
							charTypeName = TypeHelper.GetTypeName(PrimitiveType.Char);
							CastInserter.InsertCast(ref line, new CastInfo(charTypeName, "", ""), "", ref targetIndex, ref castEndIndex);

							charsIndex = StringMatch.IndexOfFrom(line, ".Chars", targetIndex + target.Length);
							openIndex = line.IndexOf('(', charsIndex);
						}
						if (App.OutputLanguage == CodeLanguage.JavaCode)
							StringHelper.ReplaceRange(ref line, charsIndex, ".Chars".Length, ".charAt");
						else
						{
							// Brackets are converted before ".Chars" is removed, because the
							// parenthesis lies after it and its index would move after the
							// removal.
							BracketConverter.ToSquareBrackets(ref line, openIndex, 1);
							line = line.Remove(charsIndex, ".Chars".Length);
						}
					}
				}
			}
		}

		int quoteIndex, parenIndex;
		quoteIndex = -1;
		// A quote followed directly by '(' is a literal being indexed, unless that quote is itself
		// inside a literal. For example, "abc"(1) becomes "abc"[1].
		while ((quoteIndex = StringMatch.IndexOfFrom(line, "\"(", quoteIndex + 1)) > -1)
		{
			if (App.IsCancelled)
				return;
			parenIndex = quoteIndex + 1;
			if (!StringHelper.IsInsideStringLiteral(line, parenIndex))
			{
				if (App.OutputLanguage == CodeLanguage.JavaCode)
					line = line.Insert(parenIndex, ".charAt");
				else
					BracketConverter.ToSquareBrackets(ref line, parenIndex, 1);
			}
		}

		int functionIndex;
		int callOpenIndex, callCloseIndex, indexOpenIndex;
		string indexArgument;
		foreach (string function in TypeHelper.StringFunctionsWithoutArguments)
		{
			functionIndex = -1;
			while ((functionIndex = StringHelper.IndexOfIgnoreCase(line, function + "(", functionIndex + 1, false, false)) > -1)
			{
				if (App.IsCancelled)
					return;
				// IsIdentifierStart keeps a match from being the tail of a longer name. Only calls
				// with empty parentheses are taken here.
				if (Identifiers.IsIdentifierStart(line, functionIndex))
				{
					callOpenIndex = line.IndexOf('(', functionIndex);
					if (Brackets.GetContents(line, callOpenIndex, BracketKind.Round).Trim().Length == 0)
					{
						callCloseIndex = Brackets.FindClosing(line, callOpenIndex, BracketKind.Round);
						if (callCloseIndex > -1 && callCloseIndex + 1 < line.Length && StringHelper.NextNonSpaceChar(line, callCloseIndex + 1) == '(')
						{
							indexOpenIndex = line.IndexOf('(', callCloseIndex + 1);
							indexArgument = Brackets.GetContents(line, indexOpenIndex, BracketKind.Round).Trim();
							if (indexArgument.Length > 0 && StringHelper.SplitOutsideBrackets(indexArgument, ',', false).Length == 1)
							{
								if (App.OutputLanguage == CodeLanguage.JavaCode)
									line = line.Insert(indexOpenIndex, ".charAt");
								else
									BracketConverter.ToSquareBrackets(ref line, indexOpenIndex, 1);
							}
						}
					}
				}
			}
		}

		int argumentFunctionIndex, argumentOpenIndex, argumentCloseIndex;
		string charIndexArgument;
		foreach (string function in TypeHelper.StringFunctionsWithArguments)
		{
			argumentFunctionIndex = -1;
			while ((argumentFunctionIndex = StringHelper.IndexOfIgnoreCase(line, function + "(", argumentFunctionIndex + 1, false, false)) > -1)
			{
				if (App.IsCancelled)
					return;
				if (Identifiers.IsIdentifierStart(line, argumentFunctionIndex))
				{
					argumentOpenIndex = line.IndexOf('(', argumentFunctionIndex);
					// The same check is applied to functions called with arguments, where the
					// call's parentheses must not be empty.
					if (Brackets.GetContents(line, argumentOpenIndex, BracketKind.Round).Trim().Length > 0)
					{
						argumentCloseIndex = Brackets.FindClosing(line, argumentOpenIndex, BracketKind.Round);
						if (argumentCloseIndex > -1 && argumentCloseIndex + 1 < line.Length && StringHelper.NextNonSpaceChar(line, argumentCloseIndex + 1) == '(')
						{
							charsIndex = line.IndexOf('(', argumentCloseIndex + 1);
							charIndexArgument = Brackets.GetContents(line, charsIndex, BracketKind.Round).Trim();
							if (charIndexArgument.Length > 0 && StringHelper.SplitOutsideBrackets(charIndexArgument, ',', false).Length == 1)
							{
								if (App.OutputLanguage == CodeLanguage.JavaCode)
									line = line.Insert(charsIndex, ".charAt");
								else
									BracketConverter.ToSquareBrackets(ref line, charsIndex, 1);
							}
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// Parses "For v [As T] = start To end [Step s]" using the positions of For, the first '=', "
	/// To " and " Step ", and returns the index type and final end value through out parameters.
	/// For example, "For i As Integer = 0 To n - 1" gives type Integer converted, start 0, end "n"
	/// with " &lt; ", and increment "i++".
	/// </summary>
	public static void ConvertForStatement(ref string line, List<string> lines, int lineIndex, StringBuilder output, out string indexType, out string endValue)
	{
		int forIndex;
		int equalsIndex;
		int toIndex;
		int stepIndex;
		int stepLength;
		string step;
		bool needsImplicitType;
		forIndex = StringHelper.IndexOfWholeWord(line, Keywords.For + " ", 0, false, false);
		equalsIndex = line.IndexOf('=');
		toIndex = StringHelper.IndexOfIgnoreCase(line, " " + Keywords.To + " ", 0, false, false);
		stepIndex = StringHelper.IndexOfIgnoreCase(line, " " + Keywords.Step + " ", 0, false, false);
		int variableLength, startLength;
		// The offset 3 skips the For keyword itself, so the variable text runs from there to '='.
		variableLength = equalsIndex - (forIndex + 3);
		startLength = toIndex - (equalsIndex + 1);
		needsImplicitType = false;
		bool isTypedDeclaration;
		isTypedDeclaration = false;
		string variable;
		variable = line.Substring(forIndex + 3, variableLength).Trim();
		string startValue;
		startValue = line.Substring(equalsIndex + 1, startLength).Trim();
		int asIndex;
		// Adding 1 makes asIndex point at As itself, so 0 means not found.
		asIndex = StringHelper.IndexOfIgnoreCase(variable, " " + Keywords.As + " ", 0, false, false) + 1;
		string declaredType;
		if (asIndex > 0)
		{
			declaredType = Identifiers.ReadIdentifier(variable.Substring(asIndex + Keywords.As.Length + 1));
			// Removes the leading space, As, the following space and the type name.
			variable = variable.Remove(asIndex - 1, 2 + Keywords.As.Length + declaredType.Length);
			isTypedDeclaration = true;
			indexType = TypeConverter.ConvertTypeName(declaredType);
			LocalVariables.Add(variable, "", false, Keywords.Dim, indexType, "", "", false, false, false, false, false, false, false, false, false, false);
		}
		else
		{
			// Get the type of a local declaration of the index variable.
			indexType = LocalVariables.GetDeclaredType(variable);

			// Without a local declaration, an index variable whose name holds no '.' is declared in the for statement.
			if (indexType.Length == 0 && variable.IndexOf('.') == -1)
				needsImplicitType = true;
			isTypedDeclaration = false;
		}
		if (stepIndex > toIndex)
		{
			// Offsets 3 and 5 land on the trailing spaces of " To " and " Step ", which Trim then
			// drops.
			stepLength = stepIndex - (toIndex + 3);
			endValue = line.Substring(toIndex + 3, stepLength).Trim();
			step = line.Substring(stepIndex + 5).Trim();
		}
		else
		{
			endValue = line.Substring(toIndex + 3).Trim();
			step = "";

		}
		string indent;
		// The header keeps the original indentation, one space per character before For.
		indent = "".PadLeft(forIndex, ' ');
		string comparison;
		comparison = " <= ";
		string increment;
		increment = "";
		// A leading '-' makes the loop count down. Step -2 gives "i -= 2" with " >= ".
		if (step.Length > 0 && step[0] == '-')
		{
			step = step.TrimStart(new char[]{'-'}).Trim();
			if (step == "1")
				increment = variable + "--";
			else
				increment = variable + " -= " + step;
			comparison = " >= ";
		}
		else
		{
			comparison = " <= ";
			if (step.Length > 0)
			{
				step = step.TrimStart(new char[]{'+'}).Trim();
				if (step == "1")
					increment = variable + "++";
				else
				{
					increment = variable + " += " + step;
					// If the step is neither a numeric literal nor a constant, infer the direction from integer bounds.
					bool stepIsNumeric, stepIsConstant;
					stepIsNumeric = false;
					stepIsConstant = false;
					string stepName, stepArguments, stepIndexers;
					PrimitiveType startKind, endKind;
					if (NumericLiterals.IsNumeric(step))
						stepIsNumeric = true;
					else
					{
						if (TypeHelper.TryParseIdentifier(step, true, out stepName, out stepArguments, out stepIndexers))
						{
							if (stepArguments.Length == 0 && TypeHelper.IsConstant(stepName))
								stepIsConstant = true;
						}
					}
					// A direction is inferred only when both bounds are Int literals. "For i = 10
					// To 0 Step s" gets " >= " because 10 > 0. Any other case keeps " <= " and
					// adds a warning.
					if (!stepIsNumeric && !stepIsConstant)
					{
						if (NumericLiterals.IsNumeric(startValue, out startKind) && NumericLiterals.IsNumeric(endValue, out endKind))
						{
							if (startKind == PrimitiveType.Int && endKind == PrimitiveType.Int)
							{
								if (NumericLiterals.GetValue(startValue) > NumericLiterals.GetValue(endValue))
									comparison = " >= ";
							}
							else
								Warnings.Add(WarningKind.StepIncrementNotConfirmedPositiveOrNegative);
						}
						else
							Warnings.Add(WarningKind.StepIncrementNotConfirmedPositiveOrNegative);
					}
				}
			}
			else
				increment = variable + "++";
		}
		// If the end value ends in "- 1" (ascending) or "+ 1" (descending), drop it and use < or > instead.
		if (endValue[endValue.Length - 1] == '1')
		{
			int minusIndex, plusIndex;
			// For an ascending loop, the left part before '-' must be non-empty, so an end value
			// of plain "-1" is not stripped.
			if (comparison == " <= " && StringHelper.PreviousNonSpaceChar(endValue, endValue.Length - 2) == '-' && endValue.Substring(0, endValue.LastIndexOf('-')).Trim().Length > 0)
			{
				minusIndex = endValue.LastIndexOf('-');
				if (comparison == " <= ")
				{
					comparison = " < ";
					endValue = endValue.Substring(0, minusIndex).TrimEnd(new char[0]);
				}
			}
			else if (comparison == " >= " && StringHelper.PreviousNonSpaceChar(endValue, endValue.Length - 2) == '+')
			{
				plusIndex = endValue.LastIndexOf('+');
				if (comparison == " >= ")
				{
					comparison = " > ";
					endValue = endValue.Substring(0, plusIndex).TrimEnd(new char[0]);
				}
			}

		}
		endValue = ExpressionHelper.Simplify(endValue);
		// Three header forms: a typed declaration, the implicit-type keyword for an undeclared
		// simple name, or a bare assignment to an existing variable.
		if (isTypedDeclaration)
			line = indent + Keywords.For + " (" + indexType + " " + variable + " = " + startValue + "; " + variable + comparison + endValue + "; " + increment + ")";
		else if (needsImplicitType)
			line = indent + Keywords.For + " (" + Keywords.ImplicitType + " " + variable + " = " + startValue + "; " + variable + comparison + endValue + "; " + increment + ")";
		else
			line = indent + Keywords.For + " (" + variable + " = " + startValue + "; " + variable + comparison + endValue + "; " + increment + ")";
		int loopEndIndex;
		// The body is converted only when LoopHelper finds the matching loop end.
		loopEndIndex = LoopHelper.FindLoopEnd(lines, lineIndex);
		if (loopEndIndex > -1)
			ConvertForLoopBody(line, lines, lineIndex, loopEndIndex, output);

	}


}
