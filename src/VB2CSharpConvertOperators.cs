/*
 * Rewrites one line of Visual Basic source, already partly converted, into C# text. Most public
 * methods take the line as a ref string, find one construct in it (casts, declarations,
 * initializers, handlers, directives, attributes, type arguments and so on) and splice in the C#
 * form. They share global state: every search loop stops when App.Aborted is set, declarations are
 * recorded in SymbolTable.Current, behaviour switches on Options, and warnings go through
 * NotificationHelper. Methods that take csLines and an index may insert extra lines there and move
 * the caller's index past them. ConvertLocalDeclaration and ConvertFieldDeclaration share
 * ConvertInitializer. ConvertTypeArguments, which calls itself for nested generics, is used by
 * most of the declaration methods.
 */
using System.Collections.Generic;
using System.Text;

internal static partial class VB2CSharpConvertOperators
{
	/// <summary>
	/// Keyword pairs used in both directions: ReplaceVbLiterals rewrites each key to its value, and
	/// RestoreVbLiterals rewrites each value back to its key. Adding a pair here affects both
	/// methods.
	/// </summary>
	private static readonly Dictionary<string, string> VbToCSharpLiterals = new Dictionary<string, string>() { { "Nothing", "null" }, { "Me", "this" }, { "MyBase", "base" }, { "New", "new" }, { "True", "true" }, { "False", "false" }, { "Return", "return" } };

	/// <summary>
	/// Turns an explicit Finalize call into a comment and returns true when it did, so the caller
	/// knows the line is done. Any other line is left unchanged and the method returns false.
	/// </summary>
	public static bool ConvertFinalizeCall(ref string csInstructions)
	{
		// A whole-word search is a cheap filter that runs before the line is trimmed and tested
		// against the four accepted call forms.
		if (StringFunctions.WordIndex(csInstructions, "Finalize") > -1)
		{
			// The test runs on the trimmed text, so indentation does not stop "base.Finalize();"
			// or "Finalize;" from matching at the start.
			string temp = csInstructions.Trim();
			if (StringTools.BeginsWith(temp, "base.Finalize;") || StringTools.BeginsWith(temp, "Finalize;") || StringTools.BeginsWith(temp, "base.Finalize();") || StringTools.BeginsWith(temp, "Finalize();"))
			{
				NotificationHelper.ReportNotification(ConversionNotificationKey.BaseClassFinalize);

				// The original indentation is kept. ConstantData.OpenComment goes in front of the
				// trimmed statement, so the call survives only as commented text and no longer
				// runs.
				csInstructions = StringTools.GetLeadingWhiteSpace(csInstructions) + ConstantData.OpenComment + temp;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Replaces literals that an earlier stage wrapped in marker tokens with one multi-line C#
	/// literal. A span runs from a quote followed by the open marker to the close marker and the
	/// next quote. Inside it, line-join markers become CRLF. Depending on
	/// Options.VariableInitialization the result is a raw string literal or a verbatim @"..."
	/// literal. Spans with no close marker or closing quote stop the scan and stay as they are.
	/// </summary>
	public static void ConvertMultilineStringLiterals(ref string csInstructions)
	{
		// Every span starts with a double quote, so a line without one cannot hold a span.
		if (csInstructions.IndexOf('"') == -1)
		{
			return;
		}
		int index = -1;
		// Each search starts one character after the last span found. Once a span is replaced, the
		// text at that position is the new literal, which has no open marker, so the loop moves
		// on.
		while ((index = StringFunctions.IndexOf(csInstructions, "\"DorbevoTempMultilineOpenTag", index + 1)) > -1)
		{
			if (App.Aborted)
			{
				return;
			}
			// The close marker is searched only after the open marker, so a stray close marker
			// earlier in the line is never taken as the end of this span.
			int endingTagIndex = StringFunctions.IndexOf(csInstructions, "DorbevoTempMultilineCloseTag", index + "DorbevoTempMultilineOpenTag".Length);
			if (endingTagIndex == -1)
			{
				break;
			}
			// The span ends at the first quote at or after the close marker. The replacement below
			// covers everything from the opening quote through this quote.
			int quoteAfterCloseTag = csInstructions.IndexOf('"', endingTagIndex);
			if (quoteAfterCloseTag == -1)
			{
				break;
			}

			// The inner text starts after the one-character quote and the open marker. For
			// example, with the quote at 10 and a marker of length L, it starts at 11 + L.
			int startingIndex = index + "\"".Length + "DorbevoTempMultilineOpenTag".Length;
			string innerString = csInstructions.Substring(startingIndex, endingTagIndex - startingIndex);
			// Line joins are restored as CRLF, so the literal covers as many source lines as the
			// Visual Basic original did.
			innerString = innerString.Replace("DorbevoTempMultilineStringLiteralLineJoin", "\r\n");

			// Raw literals hold quotes as they are. Verbatim literals escape each quote by
			// doubling it, so each branch expands the quote marker differently.
			if (Options.VariableInitialization.OutermostStringInitializer == StringInitializerTypes.RawStringLiteral)
			{
				innerString = innerString.Replace("DorbevoTempMultilineDoubleQuote", "\"");

				// A raw literal's delimiter needs more quotes than the longest run of quotes in
				// its content. Content with a run of 4 gets a 5-quote delimiter. Runs of up to 2
				// use the minimum of three quotes.
				int numDoubleQuotes = Converter.HighestNumberOfConsecutiveDoubleQuotes(innerString);
				string quotes;
				if (numDoubleQuotes > 2)
				{
					quotes = StringTools.DupeString(numDoubleQuotes + 1, "\"");
				}
				else
				{
					quotes = "\"\"\"";
				}

				// The replaced length, 1 + quoteAfterCloseTag - index, covers the opening quote
				// through the closing quote. The delimiters sit on their own lines because a
				// multi-line raw literal must start and end on separate lines.
				csInstructions = StringFunctions.ReplaceAt(csInstructions, index, 1 + quoteAfterCloseTag - index, quotes + "\r\n" + innerString + "\r\n" + quotes);
			}
			else
			{
				// Verbatim strings escape a double quote by writing it twice, so each quote marker
				// becomes two quote characters.
				innerString = innerString.Replace("DorbevoTempMultilineDoubleQuote", "\"\"");
				csInstructions = StringFunctions.ReplaceAt(csInstructions, index, 1 + quoteAfterCloseTag - index, "@\"" + innerString + "\"");
			}
		}
	}

	/// <summary>
	/// Converts CType(x, T) and DirectCast(x, T) calls through CastConversion.Apply. When such a
	/// call is the only thing inside a pair of parentheses, the pair is followed by ".", "[" or
	/// "(", and it does not belong to a call or generic, that outer pair is removed first. Calls
	/// without exactly two arguments are left alone.
	/// </summary>
	public static void ConvertCasts(ref string csInstructions)
	{
		// Every call form needs an opening parenthesis, so lines without one are skipped.
		if (csInstructions.IndexOf('(') == -1)
		{
			return;
		}
		// Both keywords are handled the same way, one after the other. The search position is
		// reset for each keyword.
		foreach (string originalCast in new string[] { "CType", "DirectCast" })
		{
			int index = -1;
			// CastConversion.Apply updates index by reference, so the next search starts relative
			// to wherever the converted text now sits.
			while ((index = StringTools.IndexOfWord(csInstructions, originalCast, index + 1, true)) > -1)
			{
				if (App.Aborted)
				{
					return;
				}
				// The keyword counts only when a parenthesis follows it. The bare word elsewhere
				// is not a call.
				if (StringTools.NextChar(csInstructions, index + originalCast.Length) == '(')
				{
					// This checks for the shape "(CType(...))", where the cast is directly inside
					// another opening parenthesis.
					if (index > 0 && StringTools.PreviousChar(csInstructions, index - 1) == '(')
					{
						int castOpenParen = csInstructions.IndexOf('(', index);
						int castCloseParen = Brackets.IndexOfClosingBracket(csInstructions, castOpenParen);
						if (castCloseParen > -1)
						{
							// the enclosing open parenthesis is immediately before the cast keyword
							int matchingOpenParen = csInstructions.LastIndexOf('(', index);
							// The opening parenthesis just before the keyword is matched to its
							// own closing parenthesis. This decides whether the outer pair holds
							// only the cast.
							int matchingCloseParen = Brackets.IndexOfClosingBracket(csInstructions, matchingOpenParen);

							// The outer pair wraps only the cast when it closes one character
							// after the cast's own closing parenthesis. Example: in "(CType(a,
							// B)).Name", the outer open is at 0, the cast closes at 11 and the
							// outer pair closes at 12.
							if (matchingCloseParen == castCloseParen + 1)
							{
								char charAfterCloseParen = StringTools.NextChar(csInstructions, matchingCloseParen + 1);
								// The outer pair is a candidate for removal only when member
								// access, indexing or a call follows it.
								if (charAfterCloseParen == '.' || charAfterCloseParen == '[' || charAfterCloseParen == '(')
								{
									char charBeforeOpenParen = StringTools.PreviousChar(csInstructions, matchingOpenParen - 1);
									// If an identifier character, digit, ')' or '>' comes before
									// the outer parenthesis, the pair is an argument list of a
									// call or generic, so it stays.
									if (!Identifiers.IsLetterOrUnderscore(charBeforeOpenParen) && !char.IsDigit(charBeforeOpenParen) && charBeforeOpenParen != ')' && charBeforeOpenParen != '>')
									{
										// The closing parenthesis is removed first, so the opening
										// parenthesis keeps its index for the second removal.
										csInstructions = csInstructions.Remove(matchingCloseParen, 1);
										csInstructions = csInstructions.Remove(matchingOpenParen, 1);
										index--; // account for the removal of the opening parenthesis.
									}
								}
							}
						}
					}

					// The cast's own parentheses are looked up again because the removal above may
					// have shifted the text.
					int openParenIndex1 = csInstructions.IndexOf('(', index);
					int closeParenIndex1 = Brackets.IndexOfClosingBracket(csInstructions, openParenIndex1);
					// Conversion of this keyword stops when the cast has no matching closing
					// parenthesis, or when that parenthesis is the last character of the line.
					if (closeParenIndex1 == -1 || closeParenIndex1 == csInstructions.Length - 1)
					{
						break;
					}
					int afterCast = closeParenIndex1 + 1;

					// The text between the cast's parentheses holds the expression and the target
					// type.
					string castArguments = Brackets.GetInnerText(csInstructions, openParenIndex1, closeParenIndex1);

					if (castArguments.Length != 0)
					{
						string[] parameters = StringTools.Split(castArguments, ',', false);

						// Only the two-argument form is converted. Any other argument count leaves
						// the call as it is.
						if (parameters.Length == 2)
						{
							// Square brackets in the target type become parentheses before
							// GetTypeName splits it into the type name, its array brackets and its
							// rank specifier.
							Expressions.GetTypeName(StringTools.ReplaceText(StringTools.ReplaceText(parameters[1].Trim(), "[", "(", true, false, true), "]", ")", true, false, true), out string currentArgument, out string arrayBrackets, out string arrayRankSpecifier);
							// #914052 - Don't convert array type in cast expression.
							LineSearch.MoveArrayBracketsToRank(ref arrayBrackets, ref arrayRankSpecifier);
							// The converted type name goes into a CastConversion. Apply rewrites
							// the call text and reports the new positions through index and
							// afterCast.
							CastConversion.Apply(new CastConversion(TypeConverter.ConvertTypeName(currentArgument), arrayBrackets, arrayRankSpecifier, false, new CastOptions(), false), ref csInstructions, ref index, ref afterCast, out bool convertedToArray);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Rewrites a Mid assignment statement that starts the line, "Mid(s, start[, length]) = expr",
	/// as a call to the conversion helper's MidStatement with arguments (ref s, start, expr[,
	/// length]). It then registers the helper so that it gets emitted. Any other line is left
	/// unchanged.
	/// </summary>
	public static void ConvertMids(ref string csInstructions)
	{
		if (csInstructions.IndexOf('(') == -1)
		{
			return;
		}
		// Only lines that begin with Mid are the statement form. A Mid call inside an expression
		// is not handled here.
		if (!StringTools.StartsWithAt(csInstructions, 0, "Mid", true, false, false))
		{
			return;
		}

		int index = StringTools.IndexOfText(csInstructions, "Mid(", 0, false, false);

		int openParenIndex = csInstructions.IndexOf('(', index + "Mid".Length);

		int closeParenIndex = Brackets.IndexOfClosingBracket(csInstructions, openParenIndex);
		if (closeParenIndex == -1)
		{
			return;
		}

		int equalsIndex = csInstructions.IndexOf('=', closeParenIndex + 1);
		// The '=' must come after the closing parenthesis with at least one character between
		// them. "Mid(s, 1) = x" qualifies because '=' is at 10 and the closing parenthesis at 8.
		// "Mid(s,1)=x", where '=' directly follows, does not.
		if (equalsIndex > closeParenIndex + 1)
		{
			string originalString = Brackets.GetInnerText(csInstructions, openParenIndex, closeParenIndex);

			if (originalString.Length == 0)
			{
				return;
			}

			// Mid takes two or three arguments. Any other count leaves the line unconverted.
			string[] parameters = StringTools.Split(originalString, ',', false);
			if (parameters.Length == 2 || parameters.Length == 3)
			{
				// Everything after the '=' is the value to assign. It becomes the third argument,
				// ahead of the optional length.
				string expression = csInstructions.Substring(equalsIndex + 1).Trim();

				string param1 = parameters[0].Trim();
				string param2 = parameters[1].Trim();

				// Example: "Mid(s, 2, 3) = t" gives "ref s, 2, t" and then, with the length added,
				// "ref s, 2, t, 3". The first argument is passed by ref because the helper changes
				// the string in place.
				string midArgs = "ref " + param1 + ", " + param2 + ", " + expression;
				if (parameters.Length == 3)
				{
					string lengthArg = parameters[2].Trim();
					midArgs = midArgs + ", " + lengthArg;
				}

				// The whole line is rebuilt from its indentation, so nothing after the assigned
				// expression is kept except as part of that expression.
				csInstructions = StringTools.GetLeadingWhiteSpace(csInstructions) + HelperClasses.ConversionHelperClassName + ".MidStatement(" + midArgs + ");";

				// Registering the helper class makes sure MidStatement is defined in the output.
				HelperClassUsage.Register(HelperClassKind.ConversionHelper);
			}
		}
	}

	/// <summary>
	/// Rewrites "#if _MyType = "X"" as "#if X" and "#if _MyType &lt;&gt; "X"" as "#if !X", with X
	/// in upper case. Returns true when it rewrote the line. Lines without a quote, or of another
	/// shape, return false and are unchanged.
	/// </summary>
	public static bool ConvertTypeCheckingPreprocessorDirectives(ref string csInstructions)
	{
		if (csInstructions.IndexOf('"') == -1)
		{
			return false;
		}

		// The not-equal form is tested only when the equal form did not match.
		bool isTypeEqualString = StringTools.StartsWithAt(csInstructions, 0, "#if _MyType = \"", true, true, true);
		bool isTypeNotEqualString = !isTypeEqualString && StringTools.StartsWithAt(csInstructions, 0, "#if _MyType <> \"", true, true, true);

		if (isTypeEqualString || isTypeNotEqualString)
		{
			// The type name is the text between the first quote and its closing quote.
			int quoteIndex = csInstructions.IndexOf('"');
			int quoteAfterIndex = StringTools.IndexOfClosingQuote(csInstructions, quoteIndex);
			string referencedType = csInstructions.Substring(quoteIndex + 1, quoteAfterIndex - quoteIndex - 1);

			int myTypeIndex = StringFunctions.IndexOf(csInstructions, "_MyType");
			if (isTypeEqualString)
			{
				// The text before _MyType (the "#if") is kept and the comparison is replaced by
				// the upper-cased name. Example: #if _MyType = "WindowsForms" becomes "#if
				// WINDOWSFORMS".
				csInstructions = csInstructions.Substring(0, myTypeIndex).TrimEnd() + " " + referencedType.ToUpper();
			}
			else if (isTypeNotEqualString)
			{
				csInstructions = csInstructions.Substring(0, myTypeIndex).TrimEnd() + " !" + referencedType.ToUpper();
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Converts ''' documentation markers to ///. In the first cref="..." value on the line it also
	/// turns each generic "(Of ...)" into the brace form that C# documentation uses, for example
	/// List(Of T) into List{T}.
	/// </summary>
	public static void FixDocComments(ref string csInstructions)
	{
		// The marker is replaced throughout the line before the cref value is examined.
		csInstructions = StringTools.ReplaceText(csInstructions, "'''", "///", false, false, true);

		// Only the first cref attribute on the line is rewritten.
		int crefQuote = StringFunctions.IndexOf(csInstructions, "cref=\"");
		if (crefQuote > -1)
		{
			int quoteIndex = csInstructions.IndexOf('"', crefQuote);
			int quoteAfterIndex = StringTools.IndexOfClosingQuote(csInstructions, quoteIndex);

			if (quoteAfterIndex > -1)
			{
				bool changed = false;
				string originalArgs = csInstructions.Substring(quoteIndex + 1, quoteAfterIndex - quoteIndex - 1);
				string changedArgs = originalArgs;
				int index = -1;
				// "(Of " is four characters and becomes one brace. Searching from index + 1 then
				// finds the next generic group, including nested ones.
				while ((index = StringFunctions.IndexOf(changedArgs, "(Of ", index + 1)) > -1)
				{
					if (App.Aborted)
					{
						return;
					}
					// The closing parenthesis is found before either replacement, while the
					// positions still match the text.
					int endingParenIndex = Brackets.IndexOfClosingBracket(changedArgs, index);
					if (endingParenIndex > -1)
					{
						// The closing parenthesis is replaced first. Replacing "(Of " with one
						// character shortens the text, which would move the closing position.
						changedArgs = StringFunctions.ReplaceCharAt(changedArgs, endingParenIndex, '}');
						changedArgs = StringFunctions.ReplaceAt(changedArgs, index, "(Of ".Length, '{');
						changed = true;
					}
				}
				if (changed)
				{
					// Only the cref value is replaced, using the length of the original value. The
					// rest of the line is untouched.
					csInstructions = StringFunctions.ReplaceAt(csInstructions, quoteIndex + 1, originalArgs.Length, changedArgs);
				}
			}
		}
	}

	/// <summary>
	/// Converts a Visual Basic type parameter list "(Of T As {Class, New}, U)" in a type header
	/// into "&lt;T, U&gt;". The matching C# where clauses are returned in constraints, each one
	/// starting with a space. Variance keywords Out and In become out and in. The method returns
	/// early and changes nothing when there is no list, or when "(Of" appears after the first
	/// parenthesis.
	/// </summary>
	public static void ConvertConstraints(ref string csInstructions, out string constraints)
	{
		constraints = "";

		if (csInstructions.IndexOf('(') == -1)
		{
			return;
		}

		// Finds where the Visual Basic type parameter group starts.
		int constraintsIndex = StringTools.IndexOfText(csInstructions, "(Of", 0, false, true);
		if (constraintsIndex == -1)
		{
			return;
		}

		// if "Of" appears after the first open paren, it's not a type parameter list
		if (constraintsIndex > csInstructions.IndexOf('('))
		{
			return;
		}

		// The whole group up to its matching parenthesis is replaced at the end. An unmatched
		// group leaves the line unchanged.
		int closeParenIndex = Brackets.IndexOfClosingBracket(csInstructions, constraintsIndex);
		if (closeParenIndex == -1)
		{
			return;
		}

		// "Of " is removed from the group text, so the split below yields one entry per type
		// parameter.
		string fullConstraints = StringTools.ReplaceText(Brackets.GetEnclosedText(csInstructions, constraintsIndex, closeParenIndex), "Of ", "", false, false, true);
		string outputString = "";
		foreach (string typeParameter in StringTools.Split(fullConstraints, ',', false))
		{
			string resultConstraint = typeParameter.Trim();
			// A parameter with an As clause carries constraints. Parameters without one are copied
			// as they are.
			int asIndex = StringTools.IndexOfWord(resultConstraint, VbKeywords.As, 0, true);
			if (asIndex > -1)
			{
				string constraint = resultConstraint.Substring(asIndex + 2).Trim();
				// A bare New constraint becomes new(). An existing new() is not doubled.
				if (StringTools.IndexOfWord(constraint, "new", 0, true) > -1 && StringTools.IndexOfWord(constraint, "new()", 0, true) == -1)
				{
					constraint = StringTools.ReplaceText(constraint, "new", "new()", false, false, true);
				}
				bool isConstraintList;
				// A leading brace means a list of constraints. The braces are removed and the
				// items are ordered below.
				if (StringFunctions.StartsWith(constraint, '{'))
				{
					constraint = constraint.Substring(1, constraint.Length - 2);
					isConstraintList = true;
				}
				else
				{
					isConstraintList = false;
				}
				resultConstraint = resultConstraint.Substring(0, asIndex).Trim();
				// Class and Structure become the C# kind constraints class and struct.
				constraint = StringTools.ReplaceText(constraint, VbKeywords.Class, "class", false, false, true);
				constraint = StringTools.ReplaceText(constraint, VbKeywords.Structure, "struct", false, false, true);
				// Generic constraint types such as IComparer(Of T) are converted in place.
				if (constraint.IndexOf('(') > -1 && StringTools.IndexOfText(constraint, "(Of ", 0, false, true) > -1)
				{
					ConvertTypeArguments(ref constraint, out string typeArguments, false, -1, -1);
				}
				if (isConstraintList)
				{
					string kindConstraint = "";
					string constructorConstraint = "";
					string interfaceConstraints = "";
					string baseClassConstraint = "";
					// C# requires this order: class or struct, then a base class, then interfaces,
					// then new(). Items starting with 'I' count as interfaces, and once a base
					// class has been found every later item is treated as an interface. Example:
					// "{New, IComparable, Class}" becomes "class, IComparable, new()".
					foreach (string item in StringTools.Split(constraint, ',', false))
					{
						string trimmedItem = item.Trim();
						if (trimmedItem == "class" || trimmedItem == "struct")
						{
							kindConstraint = trimmedItem;
						}
						else if (trimmedItem == "new()")
						{
							constructorConstraint = "new()";
						}
						else if (StringFunctions.StartsWith(trimmedItem, 'I') || baseClassConstraint.Length > 0)
						{
							if (interfaceConstraints.Length > 0)
							{
								interfaceConstraints += ", ";
							}
							interfaceConstraints += trimmedItem;
						}
						else
						{
							baseClassConstraint = trimmedItem;
						}
					}
					// The constraint text is rebuilt from the four parts in the required order,
					// joined by commas only when an earlier part is present.
					constraint = "";
					if (kindConstraint.Length > 0)
					{
						constraint = kindConstraint;
					}
					if (baseClassConstraint.Length > 0)
					{
						if (constraint.Length > 0)
						{
							constraint += ", ";
						}
						constraint += baseClassConstraint;
					}
					if (interfaceConstraints.Length > 0)
					{
						if (constraint.Length > 0)
						{
							constraint += ", ";
						}
						constraint += interfaceConstraints;
					}
					if (constructorConstraint.Length > 0)
					{
						if (constraint.Length > 0)
						{
							constraint += ", ";
						}
						constraint += constructorConstraint;
					}
				}
				// Each constrained parameter adds its own clause, such as " where T: class". The
				// caller appends the result after the header.
				constraints = constraints + " where " + resultConstraint + ": " + constraint;
			}

			// Variance keywords are lower-cased. The check runs on the name part after any As
			// clause has been removed.
			if (StringTools.StartsWithAt(resultConstraint, 0, "Out ", false, false, true))
			{
				resultConstraint = StringTools.ReplaceWord(resultConstraint, "Out ", "out ", false, true);
			}
			else if (StringTools.StartsWithAt(resultConstraint, 0, VbKeywords.In + " ", false, false, true))
			{
				resultConstraint = StringTools.ReplaceWord(resultConstraint, VbKeywords.In + " ", "in ", false, true);
			}

			if (outputString.Length == 0)
			{
				outputString = resultConstraint;
			}
			else
			{
				outputString = outputString + ", " + resultConstraint;
			}
		}

		// The Visual Basic group from "(Of" through its closing parenthesis is replaced by the
		// angle-bracket list.
		outputString = "<" + outputString + ">";
		csInstructions = StringFunctions.ReplaceAt(csInstructions, constraintsIndex, 1 + closeParenIndex - constraintsIndex, outputString);
	}

	/// <summary>
	/// Converts an Imports line into a using directive. Alias imports "Imports A = B" are added
	/// once to vbAndCsCodeStrings. Imports of the Visual Basic runtime namespaces set finished and
	/// return early, and some of them first add helper classes. Whatever remains goes through
	/// NamespaceConverter: imports it marks with isNamespace become "using static" unless they are
	/// aliases, and namespaces it converted without an alias also finish early.
	/// </summary>
	public static void ConvertDeclarationParts(ref string csInstructions, out bool finished, out string importedNamespace, Dictionary<string, string> vbAndCsCodeStrings, out string globalNamespace, out bool isNamespace, ref bool isMyTemplate)
	{
		finished = false;
		importedNamespace = "";
		globalNamespace = "";
		isNamespace = false;

		// A name ending in ".My" only sets the ref flag isMyTemplate. The rest of the method is
		// skipped.
		if (StringFunctions.EndsWith(csInstructions, ".My"))
		{
			finished = true;
			isMyTemplate = true;
			return;
		}

		csInstructions = csInstructions.Trim();
		// The keyword is replaced before the namespace text is extracted, so the substring below
		// can skip "using ".
		csInstructions = StringTools.ReplaceText(csInstructions, VbKeywords.Imports + " ", "using ", false, false, true);
		int index = csInstructions.IndexOf('=');
		// An '=' marks an alias import. The imported namespace is the text after it, and the alias
		// name is the identifier before it.
		bool isAlias = index > -1;
		if (isAlias)
		{
			importedNamespace = csInstructions.Substring(index + 1).Trim();
			string aliasName = Identifiers.GetIdentifierOnLeft(csInstructions, index - 1);
			// An alias already in the dictionary is not added again, which keeps Dictionary.Add
			// from failing on a repeated key.
			if (aliasName.Length > 0 && !vbAndCsCodeStrings.ContainsKey(aliasName))
			{
				vbAndCsCodeStrings.Add(aliasName, importedNamespace);
			}
		}
		else
		{
			// In a plain import the namespace is the text after "using ".
			importedNamespace = csInstructions.Substring("using ".Length).Trim();
		}

		// Namespaces under the Visual Basic runtime, other than its Compatibility namespaces, are
		// dealt with here before NamespaceConverter sees them.
		if (csInstructions.Length > "MICROSOFT.VISUALBASIC".Length && StringTools.IndexOfText(csInstructions, "MICROSOFT.VISUALBASIC", 0, false, false) > -1 && !StringTools.EndsWithAt(csInstructions, -1, "MICROSOFT.VISUALBASIC.COMPATIBILITY", false, false, false) && !StringTools.EndsWithAt(csInstructions, -1, "MICROSOFT.VISUALBASIC.COMPATIBILITY.VB6", false, false, false))
		{
			// The root Visual Basic namespace itself finishes the line at once.
			if (StringTools.EndsWithAt(csInstructions, -1, "MICROSOFT.VISUALBASIC", false, false, false))
			{
				finished = true;
				return;
			}
			// Sub-namespaces other than ApplicationServices, Devices, FileIO and Logging finish
			// here. ControlChars and FileIO.FileSystem first add their helper classes.
			if (!StringTools.EndsWithAt(csInstructions, -1, "MICROSOFT.VISUALBASIC.APPLICATIONSERVICES", false, false, false) && !StringTools.EndsWithAt(csInstructions, -1, "MICROSOFT.VISUALBASIC.DEVICES", false, false, false) && !StringTools.EndsWithAt(csInstructions, -1, "MICROSOFT.VISUALBASIC.FILEIO", false, false, false) && !StringTools.EndsWithAt(csInstructions, -1, "MICROSOFT.VISUALBASIC.LOGGING", false, false, false))
			{
				if (StringTools.EndsWithAt(csInstructions, -1, "Microsoft.VisualBasic.ControlChars", false, false, false))
				{
					HelperClassManager.AddControlCharsHelperClass();
				}
				else if (StringTools.EndsWithAt(csInstructions, -1, "Microsoft.VisualBasic.FileIO.FileSystem", false, false, false))
				{
					HelperClassManager.AddFileSystemHelperClass();
				}

				finished = true;
				return;
			}
		}

		string originalString = importedNamespace;
		// NamespaceConverter may replace importedNamespace and reports whether it converted it and
		// whether it names a type rather than a namespace.
		NamespaceConverter.ConvertImportedNamespace(ref importedNamespace, isAlias, out bool isConverted, out bool written, out isNamespace, out string constraints);

		if (isNamespace)
		{
			if (!isAlias)
			{
				// A non-alias import flagged by NamespaceConverter becomes "using static", which
				// imports a type's members the way Visual Basic does.
				csInstructions = StringTools.ReplaceText(csInstructions, "using ", "using static ", false, false, true);
				return;
			}
		}
		else
		{
			// Non-alias imports that NamespaceConverter converted finish here and are not
			// rewritten further.
			if (isConverted && !isAlias)
			{
				finished = true;
				return;
			}
			if (StringTools.EndsWithAt(csInstructions, -1, "MICROSOFT.VISUALBASIC.COMPATIBILITY", false, false, false))
			{
				finished = true;
				return;
			}

			// The original namespace text in the line is replaced by the converted one. For an
			// alias, this updates the right-hand side of the alias.
			csInstructions = StringTools.ReplaceText(csInstructions, originalString, importedNamespace, false, false, true);
		}
	}

	/// <summary>
	/// Converts "Using a As T = x, b As U = y" into "using (...)". Each typed declaration goes
	/// through ConvertLocalDeclaration. A declaration of the same type as the first joins the
	/// first's declaration list, because one C# using can declare only one type. Other typed
	/// declarations become nested Using lines inserted into csLines, each with an End Using before
	/// the block end, and the block's lines get one more indent. Untyped resources stay as
	/// expressions.
	/// </summary>
	public static void ConvertUsingStatement(ref string csInstructions, LineConverter.ConversionState context, List<string> csLines, ref int index, bool isPreprocessing)
	{
		int usingKeywordIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.Using, 0, true);
		string resourceList = csInstructions.Substring(usingKeywordIndex + VbKeywords.Using.Length).Trim();
		// The resource list is removed from the line. The line is rebuilt from the "Using "
		// keyword at the end.
		csInstructions = StringTools.ReplaceText(csInstructions, resourceList, "", false, false, true);
		string[] vbVariableDeclarations = StringTools.Split(resourceList, ',', false);
		string csharpVariableDeclarations = "";
		string firstVariableType = "";
		bool nestedUsingsStarted = false;
		int nestedUsingCount = 0;
		string leadingWhiteSpace = StringTools.GetLeadingWhiteSpace(csInstructions);
		// At class level the indentation of inserted lines loses one indent step.
		if (context.IsClassLevel)
		{
			leadingWhiteSpace = StringTools.ReplaceText(leadingWhiteSpace, ConversionConstants.Indent, "", false, false, true);
		}
		int blockEndIndex = -1;
		for (int iVarDecl = 0; iVarDecl < vbVariableDeclarations.Length; iVarDecl++)
		{
			string declaration;
			bool hasAsClause = false;
			bool isUntypedAssignment = false;
			// An As clause marks a declaration. Without one, "name = value" counts as a
			// declaration only when the symbol table has no type for the name, that is, when the
			// name is not an existing variable.
			if (StringTools.IndexOfWord(vbVariableDeclarations[iVarDecl], VbKeywords.As, 0, true) > -1)
			{
				hasAsClause = true;
			}
			else
			{
				int equalsIndex = StringTools.IndexOfText(vbVariableDeclarations[iVarDecl], '=', 0);
				if (equalsIndex > -1)
				{
					string assignedName = Expressions.GetExpressionOnLeft(vbVariableDeclarations[iVarDecl], equalsIndex, ExpressionOptions.None);
					if (assignedName.Length > 0 && SymbolTable.Current.GetVariableType(assignedName).Length == 0)
					{
						isUntypedAssignment = true;
					}
				}
			}
			if (hasAsClause || isUntypedAssignment)
			{
				// The resource is prefixed with Dim so ConvertLocalDeclaration treats it as a
				// local declaration. The C# result starts with the type name.
				vbVariableDeclarations[iVarDecl] = VbKeywords.Dim + " " + vbVariableDeclarations[iVarDecl].Trim();
				declaration = vbVariableDeclarations[iVarDecl].Trim();
				ConvertLocalDeclaration(ref declaration, context, out string variableName, out string arrayBrackets, csLines, index, false, isPreprocessing);
				string variableType = Identifiers.GetLeadingQualifiedName(declaration);
				// The first typed resource sets the type that later resources are compared with.
				if (firstVariableType.Length == 0)
				{
					firstVariableType = variableType;
				}
				else if (variableType == firstVariableType && !isUntypedAssignment)
				{
					// A resource of the same type drops its leading type name, so it joins the
					// list. Example: "a As S = x, b As S = y" gives "S a = x, b = y".
					declaration = declaration.Substring(variableType.Length).TrimStart();
				}
				else
				{
					if (!nestedUsingsStarted)
					{
						nestedUsingsStarted = true;
						// The end of the block is found once, when the first nested Using is
						// needed. Later nested resources reuse it.
						blockEndIndex = LineSearch.FindBlockEnd(csLines, index);
					}
					if (blockEndIndex > -1)
					{
						nestedUsingCount++;
						// The End Using goes at the block end and the new Using line goes after
						// the current one. Both insertions sit at or before the stored end, so
						// that end moves by two.
						csLines.Insert(blockEndIndex, leadingWhiteSpace + VbKeywords.EndUsing);
						// The caller's index moves onto the inserted Using line so it stays in
						// step with csLines.
						index = index + 1;
						string nestedIndentation = leadingWhiteSpace + StringTools.Indent(nestedUsingCount);
						csLines.Insert(index, nestedIndentation + VbKeywords.Using + " " + declaration);
						blockEndIndex += 2;
						// The lines between the new Using line and the shifted block end get one
						// more indent to show the nesting.
						for (int lineIndex = index + 1; lineIndex < blockEndIndex; lineIndex++)
						{
							csLines[lineIndex] = ConversionConstants.Indent + csLines[lineIndex];
						}
						// A resource moved into a nested Using does not join this statement's
						// declaration list.
						continue;
					}
				}
			}
			else
			{
				// A resource without an As clause that is not a new declaration, such as an
				// existing variable, stays as the expression it is.
				declaration = vbVariableDeclarations[iVarDecl].Trim();
			}

			if (iVarDecl == 0)
			{
				csharpVariableDeclarations = declaration;
			}
			else
			{
				csharpVariableDeclarations = csharpVariableDeclarations + ", " + declaration;
			}
		}
		// The C# header is built from the collected declarations joined by commas, in place of the
		// keyword.
		csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Using + " ", "using (" + csharpVariableDeclarations + ")", false, true);
	}

	/// <summary>
	/// Converts an Event declaration. With an As clause the line becomes "event Type Name", and an
	/// Implements clause gives either an explicit interface event or, when the names differ, an
	/// extra forwarding event written to additionalLines. With a parameter list the method returns
	/// a delegate declaration in delegateDeclaration (converted by DelegateConverter) and the event
	/// uses that delegate type. If the event instead implements an interface, the event type is
	/// resolved from that interface and no delegate is produced.
	/// </summary>
	public static void ConvertEventDeclaration(string accessModifier, ref string csInstructions, StringBuilder additionalLines, out string delegateDeclaration, out string eventName, bool canUseExplicitImplementation)
	{
		delegateDeclaration = "";
		bool isInterface = ConversionState.Current.CurrentTypeKind == TypeKind.InterfaceType;
		string interfaceName;
		string interfaceEventName;
		bool hasImplements;
		// The Implements clause is cut off the line. Only the first implemented member is used,
		// split at its last dot into interface name and event name.
		int implementsIndex = StringTools.IndexOfText(csInstructions, " " + VbKeywords.Implements + " ", 0, false, true);
		if (implementsIndex > -1)
		{
			hasImplements = true;
			// The 2 skips the spaces around the Implements keyword.
			string implementedMember = StringTools.Split(csInstructions.Substring(implementsIndex + 2 + VbKeywords.Implements.Length), ',', false)[0].Trim();
			int dotIndex = implementedMember.LastIndexOf('.');
			if (dotIndex > -1)
			{
				interfaceName = implementedMember.Substring(0, dotIndex);
				interfaceEventName = implementedMember.Substring(dotIndex + 1);
			}
			else
			{
				interfaceName = "";
				interfaceEventName = "";
			}
			csInstructions = csInstructions.Substring(0, implementsIndex);
		}
		else
		{
			interfaceName = "";
			interfaceEventName = "";
			hasImplements = false;
		}
		// Shared becomes static. The flag is also used to rebuild the declaration for the
		// parameter-list form.
		bool isShared = StringTools.IndexOfWord(csInstructions, VbKeywords.Shared, 0, true) > -1;
		if (isShared)
		{
			csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Shared + " ", "static ", false, true);
		}
		bool isShadows = StringTools.IndexOfWord(csInstructions, VbKeywords.Shadows, 0, true) > -1;
		string csAccessModifier;
		// Interface members carry no access modifier in C#.
		if (isInterface)
		{
			csAccessModifier = "";
		}
		else if (accessModifier.Length > 0)
		{
			csAccessModifier = DeclarationHelper.ConvertAccessModifier(accessModifier);
			csInstructions = StringTools.ReplaceWord(csInstructions, accessModifier + " ", csAccessModifier + " ", false, true);
		}
		else
		{
			// Without a modifier, public is inserted after the leading spaces. The Visual Basic
			// Public is remembered for the delegate built later.
			int leadingSpaceCount = csInstructions.Length - csInstructions.TrimStart(' ').Length;
			csAccessModifier = "public";
			accessModifier = VbKeywords.Public;
			csInstructions = csInstructions.Insert(leadingSpaceCount, csAccessModifier + " ");
		}
		// The parser supplies the event name, the delegate type name for the parameter-list form,
		// the As type and any type arguments.
		DeclarationParser.ParseEventDeclaration(csInstructions, out eventName, out string delegateType, out string asType, out string typeArguments);
		csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Event + " ", "event ", false, true);
		if (asType.Length > 0)
		{
			if (typeArguments.Length > 0)
			{
				// With type arguments, the line is cut at "(Of ", which also removes the As clause
				// after the name. The arguments come back through typeArguments below.
				int ofIndex = StringTools.IndexOfText(csInstructions, "(Of ", 0, false, true);
				csInstructions = csInstructions.Substring(0, ofIndex);
			}
			string csType = TypeConverter.ConvertTypeName(asType);
			csInstructions = StringTools.ReplaceText(csInstructions, " " + VbKeywords.As + " " + asType, "", false, false, true);
			// Shadows becomes new, and the C# type with its type arguments goes straight after the
			// event keyword.
			if (isShadows)
			{
				csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Shadows + " event ", "new event " + csType + typeArguments + " ", false, true);
			}
			else
			{
				csInstructions = StringTools.ReplaceWord(csInstructions, "event ", "event " + csType + typeArguments + " ", false, true);
			}
			if (hasImplements)
			{
				// Explicit implementation drops the access modifier and qualifies the event name
				// with the interface, as "I.E".
				if (canUseExplicitImplementation && Options.Conversion.ExplicitInterfaceEvents)
				{
					csInstructions = StringTools.ReplaceWord(csInstructions, csAccessModifier + " ", "", false, true);
					csInstructions = StringTools.ReplaceWord(csInstructions, eventName, interfaceName + "." + eventName, false, true);
					return;
				}
				// When the implementing event has another name, an explicit interface event is
				// added whose add and remove accessors forward to the public event. Example:
				// Changed implementing INotify.Updated adds "event T INotify.Updated { add {
				// Changed += value; } remove { Changed -= value; } }".
				if (interfaceEventName != eventName)
				{
					string leadingWhiteSpace = StringTools.GetLeadingWhiteSpace(csInstructions);
					additionalLines.Append("\r\n" + leadingWhiteSpace + "event " + asType + typeArguments + " " + interfaceName + "." + interfaceEventName);
					additionalLines.Append("\r\n" + leadingWhiteSpace + "{");
					additionalLines.Append("\r\n" + leadingWhiteSpace + ConversionConstants.Indent + "add");
					additionalLines.Append("\r\n" + leadingWhiteSpace + ConversionConstants.Indent + "{");
					additionalLines.Append("\r\n" + leadingWhiteSpace + ConversionConstants.Indent + ConversionConstants.Indent + eventName + " += value;");
					additionalLines.Append("\r\n" + leadingWhiteSpace + ConversionConstants.Indent + "}");
					additionalLines.Append("\r\n" + leadingWhiteSpace + ConversionConstants.Indent + "remove");
					additionalLines.Append("\r\n" + leadingWhiteSpace + ConversionConstants.Indent + "{");
					additionalLines.Append("\r\n" + leadingWhiteSpace + ConversionConstants.Indent + ConversionConstants.Indent + eventName + " -= value;");
					additionalLines.Append("\r\n" + leadingWhiteSpace + ConversionConstants.Indent + "}");
					additionalLines.Append("\r\n" + leadingWhiteSpace + "}");
					additionalLines.Append("\r\n");
					return;
				}
			}
		}
		else
		{
			// An event declared without parentheses gets "()", so the parameter list is always
			// present and can be extracted.
			int openParenIndex = csInstructions.IndexOf('(');
			if (openParenIndex == -1)
			{
				csInstructions = csInstructions + "()";
				openParenIndex = csInstructions.IndexOf('(');
			}
			string parameterList = Brackets.GetInnerText(csInstructions, openParenIndex);
			// An event that implements an interface member takes its type from the interface
			// event, resolved by TypeConverter. The line becomes a single event declaration and
			// the method returns without a delegate.
			if (hasImplements && interfaceName.Length > 0)
			{
				Expressions.SplitGenericName(interfaceName, out string interfaceTypeName, out string interfaceTypeArguments);
				int typeArgumentCount = interfaceTypeArguments.Length > 0 ? TypeArguments.Count(interfaceTypeArguments) : 0;
				string genericArguments = "";
				string resolvedType = TypeConverter.ResolveTypeName(interfaceTypeName, typeArgumentCount, eventName, "", out bool resolved);
				string eventTypeName;
				// A resolved generic name is split at its opening angle bracket, so the name is
				// converted and the argument list is kept as it is.
				if (StringFunctions.EndsWith(resolvedType, '>'))
				{
					int openAngleIndex = Brackets.IndexOfOpeningAngleBracket(resolvedType, resolvedType.Length - 1);
					if (openAngleIndex > -1)
					{
						eventTypeName = Expressions.ToCSharpGenericName(resolvedType.Substring(0, openAngleIndex).TrimEnd());
						genericArguments = resolvedType.Substring(openAngleIndex);
					}
					else
					{
						eventTypeName = resolvedType;
					}
				}
				else
				{
					eventTypeName = Expressions.ToCSharpGenericName(resolvedType);
				}
				string implementingEventDeclaration;
				if (isInterface)
				{
					implementingEventDeclaration = "event " + eventTypeName + genericArguments + " " + eventName;
				}
				else
				{
					implementingEventDeclaration = "public event " + eventTypeName + genericArguments + " " + eventName;
				}
				csInstructions = StringTools.GetLeadingWhiteSpace(csInstructions) + implementingEventDeclaration;
				return;
			}
			string eventDeclaration;
			// Interface events get no modifier. Shadows becomes new, and Shared adds static only
			// in the plain class-member form.
			if (isInterface)
			{
				if (isShadows)
				{
					eventDeclaration = "new event " + delegateType + " " + eventName;
				}
				else
				{
					eventDeclaration = "event " + delegateType + " " + eventName;
				}
			}
			else if (isShadows)
			{
				eventDeclaration = csAccessModifier + " new event " + delegateType + " " + eventName;
			}
			else
			{
				eventDeclaration = csAccessModifier + " " + (isShared ? "static " : "") + "event " + delegateType + " " + eventName;
			}
			string leadingWhiteSpace = StringTools.GetLeadingWhiteSpace(csInstructions);
			// The delegate is built in Visual Basic syntax as a Delegate Sub with the event's
			// parameters and converted by DelegateConverter. Outside interfaces it keeps the
			// access modifier and any Shadows (as new).
			if (isInterface)
			{
				delegateDeclaration = VbKeywords.Delegate + " " + VbKeywords.Sub + " " + delegateType + "(" + parameterList + ")";
			}
			else
			{
				delegateDeclaration = accessModifier + " " + (isShadows ? "new " : "") + VbKeywords.Delegate + " " + VbKeywords.Sub + " " + delegateType + "(" + parameterList + ")";
			}
			DelegateConverter delegateConverter = new DelegateConverter();
			delegateConverter.ConvertDeclaration(accessModifier, ref delegateDeclaration, isInterface, false, false, false, false, ConversionState.Current.GetCurrentTypeName(), true, false, null, null, -1);
			// The delegate gets the event's indentation and a closing semicolon. The caller places
			// it in the output.
			delegateDeclaration = leadingWhiteSpace + delegateDeclaration + ";";
			csInstructions = leadingWhiteSpace + eventDeclaration;
		}
	}

	/// <summary>
	/// Takes the Visual Basic attribute blocks out of vbAttributes (the ref string loses them) and
	/// returns each block's C# form in square brackets, one after another. Empty blocks are
	/// skipped. HideModuleName attributes are dropped, and a block left with nothing produces no
	/// brackets at all.
	/// </summary>
	public static void ConvertAttributes(ref string vbAttributes, out string csAttributes)
	{
		csAttributes = "";
		StatementHelper.ExtractAttributes(ref vbAttributes, out List<string> attributeBlocks);
		foreach (string attributeBlock in attributeBlocks)
		{
			// The first and last characters of each block, the angle brackets, are removed.
			string attributeList = attributeBlock.Substring(1, attributeBlock.Length - 2).Trim();
			if (attributeList.Length == 0)
			{
				continue;
			}
			// Blocks with a colon carry a target. The Assembly target is lower-cased, and GUID
			// becomes Guid.
			if (attributeList.IndexOf(':') > -1)
			{
				attributeList = StringTools.ReplaceWord(attributeList, "assembly: GUID", "assembly: Guid", false, false);
				attributeList = StringTools.ReplaceWord(attributeList, "Assembly:", "assembly:", false, false);
				attributeList = StringTools.ReplaceWord(attributeList, "Assembly:", "", true, true);
			}
			// DebuggerHidden() gets its full namespace qualifier.
			attributeList = StringTools.ReplaceWord(attributeList, "DebuggerHidden()", "System.Diagnostics.DebuggerHidden()", false, false);
			string convertedList = "";
			foreach (string attribute in StringTools.Split(attributeList, ',', false))
			{
				string trimmedAttribute = attribute.Trim();
				// HideModuleName is left out of the output.
				if (StringFunctions.WordIndex(trimmedAttribute, "HideModuleName") > -1)
				{
					continue;
				}
				// With App.KeepAttributes set, arguments are copied without conversion.
				if (!App.KeepAttributes)
				{
					ConvertAttributeArguments(ref trimmedAttribute);
				}
				if (convertedList.Length > 0)
				{
					convertedList += ", ";
				}
				convertedList += trimmedAttribute;
			}
			if (convertedList.Length > 0)
			{
				csAttributes = csAttributes + "[" + convertedList + "]";
			}
		}
	}

	/// <summary>
	/// Rewrites one attribute in C# form. Visual Basic named arguments (":=") become "=" and go
	/// after the positional ones, since C# needs positional arguments first. The attribute is then
	/// run through LineConverter.ConvertExpression as if it were "prefix = new
	/// NameAttribute(args)", so its type and arguments are converted like an object creation.
	/// Afterwards the prefix and any added "Attribute" suffix are removed, and the named arguments,
	/// an assembly: or return: target and a global-scope marker are put back.
	/// </summary>
	private static void ConvertAttributeArguments(ref string attribute)
	{
		string namedArguments = "";
		int indexOfOpeningParen = attribute.IndexOf('(');
		if (indexOfOpeningParen > -1)
		{
			int closeParenIndex = Brackets.IndexOfClosingBracket(attribute, indexOfOpeningParen);
			if (closeParenIndex > -1)
			{
				string argumentList = Brackets.GetInnerText(attribute, indexOfOpeningParen, closeParenIndex);
				if (argumentList.Length > 0)
				{
					// The arguments are split on commas. From the first named argument on, every
					// later argument is treated as named.
					string[] arguments = StringTools.Split(argumentList, ',', false);
					attribute = attribute.Substring(0, indexOfOpeningParen);
					string positionalArguments = "";
					bool inNamedArguments = false;
					for (int i = 0; i < arguments.Length; i++)
					{
						string argument = arguments[i].Trim();
						if (inNamedArguments || StringTools.IndexOfText(argument, ":=", 0, false, true) > -1)
						{
							if (namedArguments.Length > 0)
							{
								namedArguments += ", ";
							}
							// A Visual Basic named argument "Name:=value" becomes "Name=value".
							argument = StringTools.ReplaceText(argument, ":=", "=", false, false, true);
							int equalsIndex = argument.IndexOf('=');
							// A name that is a C# keyword gets an @ prefix so it compiles as an
							// identifier.
							if (CSharpKeywords.IsKeyword(argument.Substring(0, equalsIndex)))
							{
								argument = "@" + argument;
							}
							// Each named argument is converted on its own, and the trailing
							// semicolon the converter adds is removed.
							argument = LineConverter.ConvertExpression(argument, true, null, false).TrimEnd(';');
							namedArguments += argument;
							inNamedArguments = true;
						}
						else
						{
							if (positionalArguments.Length > 0)
							{
								positionalArguments += ", ";
							}
							positionalArguments += argument;
						}
					}
					// Only the positional arguments stay in the parentheses for the conversion
					// pass. The named ones are added back at the end.
					attribute = attribute + "(" + positionalArguments + ")";
				}
			}
			else
			{
				// An unmatched opening parenthesis leaves the attribute unchanged.
				return;
			}
		}

		string target;
		// An assembly: or return: target is split off before conversion and put back at the end.
		if (StringFunctions.StartsWith(attribute, "assembly:") || StringFunctions.StartsWith(attribute, "return:"))
		{
			int colonIndex = attribute.IndexOf(':');
			target = attribute.Substring(0, colonIndex);
			attribute = attribute.Substring(colonIndex + 1).TrimStart();
		}
		else
		{
			target = "";
		}
		bool isGlobalScope;
		// The global-scope marker prefix is removed for conversion and restored afterwards.
		if (StringFunctions.StartsWith(attribute, "DorbevoGlobalScope."))
		{
			isGlobalScope = true;
			attribute = attribute.Substring("DorbevoGlobalScope.".Length);
		}
		else
		{
			isGlobalScope = false;
		}
		bool addedAttributeSuffix = false;
		bool attributeHasNoParameters;
		// If the name lacks the Attribute suffix it is added and remembered, so the converter sees
		// the full class name and the suffix can be removed again.
		indexOfOpeningParen = attribute.IndexOf('(');
		if (indexOfOpeningParen == -1)
		{
			attributeHasNoParameters = true;
			if (!StringFunctions.EndsWith(attribute, "Attribute"))
			{
				addedAttributeSuffix = true;
				attribute = attribute + "Attribute";
			}
		}
		else
		{
			attributeHasNoParameters = false;
			string attributeName = attribute.Substring(0, indexOfOpeningParen).TrimEnd();
			if (!StringFunctions.EndsWith(attributeName, "Attribute"))
			{
				addedAttributeSuffix = true;
				attribute = attributeName + "Attribute" + attribute.Substring(indexOfOpeningParen);
			}
		}
		// Wrapping the attribute in an assignment with new lets the general expression converter
		// handle the type name and the argument expressions.
		attribute = LineConverter.ConvertExpression("attribute_conversion_prefix = new " + attribute, true, null, false).TrimEnd(';');
		// The prefix is removed only if the converter left it in place.
		if (StringFunctions.StartsWith(attribute, "attribute_conversion_prefix = new "))
		{
			attribute = attribute.Substring("attribute_conversion_prefix = new ".Length);
		}
		// The rest of the clean-up runs only when the converted text has a parenthesis.
		indexOfOpeningParen = attribute.IndexOf('(');
		if (indexOfOpeningParen > -1)
		{
			// A suffix that this method added is removed again, so the output uses the name as it
			// was written.
			if (addedAttributeSuffix)
			{
				string attrName = attribute.Substring(0, indexOfOpeningParen).TrimEnd();
				if (StringFunctions.EndsWith(attrName, "Attribute"))
				{
					attribute = attrName.Substring(0, attrName.Length - "Attribute".Length) + attribute.Substring(indexOfOpeningParen);
				}
			}
			// An attribute written without arguments loses the "()" the conversion added. Example:
			// <Serializable> comes back as "Serializable".
			if (attributeHasNoParameters && StringFunctions.EndsWith(attribute, "()"))
			{
				attribute = attribute.Substring(0, attribute.Length - "()".Length);
			}
			if (isGlobalScope)
			{
				attribute = "DorbevoGlobalScope." + attribute;
			}
			if (namedArguments.Length > 0)
			{
				indexOfOpeningParen = attribute.IndexOf('(');
				int closeParenIndex = Brackets.IndexOfClosingBracket(attribute, indexOfOpeningParen);
				if (closeParenIndex > -1)
				{
					// Empty parentheses take the named arguments without a leading comma.
					// Otherwise ", " separates them from the positional ones.
					if (StringTools.PreviousChar(attribute, closeParenIndex - 1) == '(')
					{
						attribute = attribute.Insert(closeParenIndex, namedArguments);
					}
					else
					{
						attribute = attribute.Insert(closeParenIndex, ", " + namedArguments);
					}
				}
			}
		}
		// The target, if any, goes back in front as "assembly: ..." or "return: ...".
		attribute = (target.Length > 0 ? target + ": " : "") + attribute;
	}

	/// <summary>
	/// Wraps unsuffixed hexadecimal literals that C# would type as uint or ulong in
	/// unchecked((int)...) or unchecked((long)...). Only literals of ten or more characters are
	/// checked. Example: 0xFFFFFFFF becomes unchecked((int)0xFFFFFFFF), which keeps the Visual
	/// Basic value -1 of type Integer.
	/// </summary>
	public static void ConvertLargeHexLiterals(ref string csInstructions)
	{
		// Every "0x" prefix contains a zero, so lines without one can be skipped.
		if (csInstructions.IndexOf('0') == -1)
		{
			return;
		}
		int index = -1;
		while ((index = StringTools.IndexOfText(csInstructions, "0x", index + 1, true, true)) > -1)
		{
			if (App.Aborted)
			{
				return;
			}
			// The literal's length is measured from the current "0x" to the end of its digits and
			// any suffix.
			int literalLength = NumericLiterals.HexLiteralLength(csInstructions.Substring(index));
			// Only literals of 10 or more characters, such as "0x" plus 8 digits, are checked.
			// Untyped uint and ulong values are wrapped in unchecked((int)...) and
			// unchecked((long)...) to keep their VB meaning (Integer and Long).
			if (literalLength >= 10)
			{
				string literal = csInstructions.Substring(index, literalLength);
				PrimitiveType literalType = NumericLiterals.GetHexLiteralType(literal, out bool hasTypeSuffix);
				if (!hasTypeSuffix)
				{
					if (literalType == PrimitiveType.UnsignedInt || literalType == PrimitiveType.UnsignedLong)
					{
						// uint values go to int and ulong values to long. unchecked allows the
						// narrowing of a constant that would otherwise be a compile error.
						string castPrefix = literalType == PrimitiveType.UnsignedInt ? "unchecked((int)" : "unchecked((long)";
						csInstructions = StringFunctions.ReplaceAt(csInstructions, index, literalLength, castPrefix + literal + ")");
						// index moves to the literal's "0x" inside the wrapper, so the next search
						// from index + 1 does not find the same literal again.
						index += castPrefix.Length;
					}
				}
			}
		}
	}

	/// <summary>
	/// Two passes. First, a type test already written as "TypeOf x == T" becomes "x is T". The "!="
	/// form is first given to StatementHelper.ConvertTypeOfIsNot. Parentheses around the type are
	/// removed, unless they hold only array rank text. Second, each GetType(T) with a non-empty
	/// argument becomes typeof(T), with Visual Basic array parentheses such as "()" and "(,)"
	/// turned into square brackets.
	/// </summary>
	public static void ConvertTypeOfAndGetType(ref string csInstructions)
	{
		// The type test needs a "==" or "!=", so the first pass runs only when the line has an
		// '='.
		if (csInstructions.IndexOf('=') > -1)
		{
			int typeOfIndex = -1;
			// The length check keeps the search start from passing the end of the line after a
			// rewrite.
			while (csInstructions.Length > typeOfIndex + 1 && (typeOfIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.TypeOf, typeOfIndex + 1, true)) > -1)
			{
				if (App.Aborted)
				{
					return;
				}
				bool isFollowedByParenthesis = false;
				int searchStart;
				int afterTypeOf = typeOfIndex + VbKeywords.TypeOf.Length;
				// If the keyword is followed by a parenthesised operand, or by the
				// null-propagation marker, the operator search starts after that operand, so an
				// "==" inside it is not taken.
				if (StringTools.NextChar(csInstructions, afterTypeOf) == '(' || StringTools.StartsWithAt(csInstructions, afterTypeOf, "DorbevoTempNullPropagationOperator", true, false, true))
				{
					int openParenIndex = StringTools.IndexOfText(csInstructions, '(', afterTypeOf);
					// Only a parenthesis directly after the keyword counts as adjacent. This
					// decides whether a trailing space is removed along with the keyword.
					if (openParenIndex == afterTypeOf)
					{
						isFollowedByParenthesis = true;
					}
					int closeParenIndex = Brackets.IndexOfClosingBracket(csInstructions, openParenIndex);
					if (closeParenIndex == -1)
					{
						// An unmatched parenthesis leaves this occurrence alone and the search
						// goes on.
						continue;
					}
					searchStart = closeParenIndex;
				}
				else
				{
					searchStart = typeOfIndex;
				}
				// The nearer of "==" and "!=" after the operand decides which form this is.
				int isIndex = StringTools.IndexOfText(csInstructions, "==", searchStart, false, true);
				int isNotIndex = StringTools.IndexOfText(csInstructions, "!=", searchStart, false, true);
				int operatorIndex;
				if (isIndex > -1 && (isNotIndex == -1 || isIndex < isNotIndex))
				{
					operatorIndex = isIndex;
				}
				else if (isNotIndex > -1 && (isIndex == -1 || isNotIndex < isIndex))
				{
					operatorIndex = isNotIndex;
					// For "!=", StatementHelper.ConvertTypeOfIsNot rewrites the text and updates
					// both positions before the shared steps below.
					StatementHelper.ConvertTypeOfIsNot(ref csInstructions, ref typeOfIndex, ref operatorIndex);
				}
				else
				{
					operatorIndex = -1;
				}
				if (operatorIndex > -1)
				{
					// The type is the expression on the right of the two-character operator.
					string typeName = Expressions.GetExpressionOnRight(csInstructions, operatorIndex + 1, ExpressionOptions.None);
					// A type that ends with ')' may be wrapped in parentheses. They are removed
					// unless the bracketed part holds only parentheses, commas and spaces, which
					// is array rank text.
					if (StringFunctions.EndsWith(typeName, ')'))
					{
						int typeEndIndex = StringFunctions.IndexOf(csInstructions, typeName) + typeName.Length - 1;
						int typeOpenIndex = Brackets.IndexOfOpeningBracket(csInstructions, typeEndIndex);
						if (typeOpenIndex > -1 && !StringTools.ConsistsOf(csInstructions.Substring(typeOpenIndex, 1 + typeEndIndex - typeOpenIndex), "() ,"))
						{
							StatementHelper.RemoveParentheses(ref csInstructions, typeOpenIndex);
						}
					}
					if (App.InferTypes)
					{
						TypeInferenceTracker.Register(typeName);
					}
					// The operator becomes "is". The keyword comes before the operator, so
					// removing it afterwards does not move the operator.
					csInstructions = StringFunctions.ReplaceAt(csInstructions, operatorIndex, 2, "is");
					// With a directly adjacent parenthesis only the keyword is removed and the
					// parenthesis stays. Otherwise the keyword and one following space are
					// removed.
					if (isFollowedByParenthesis)
					{
						csInstructions = csInstructions.Remove(typeOfIndex, VbKeywords.TypeOf.Length);
					}
					else
					{
						csInstructions = csInstructions.Remove(typeOfIndex, 1 + VbKeywords.TypeOf.Length);
					}
				}
			}
		}
		if (csInstructions.IndexOf('(') > -1)
		{
			int getTypeIndex = -1;
			// This pass runs independently of the first and looks for every GetType followed by a
			// parenthesis.
			while ((getTypeIndex = StringTools.IndexOfWord(csInstructions, "GetType", getTypeIndex + 1, true)) > -1)
			{
				if (App.Aborted)
				{
					return;
				}
				if (StringTools.NextChar(csInstructions, getTypeIndex + "GetType".Length) == '(')
				{
					int openParenIndex = csInstructions.IndexOf('(', getTypeIndex);
					int closeParenIndex = Brackets.IndexOfClosingBracket(csInstructions, openParenIndex);
					if (closeParenIndex > -1)
					{
						string typeName = Brackets.GetInnerText(csInstructions, openParenIndex, closeParenIndex);
						// Visual Basic array type suffixes become C# brackets. "Integer()" becomes
						// "Integer[]" and "Integer(,)" becomes "Integer[,]".
						typeName = StringTools.ReplaceText(typeName, "()", "[]", true, false, true);
						typeName = StringTools.ReplaceText(typeName, "(,", "[,", true, false, true);
						typeName = StringTools.ReplaceText(typeName, ",)", ",]", true, false, true);
						// Empty parentheses, as in the instance call obj.GetType(), give an empty
						// name and are left as a method call.
						if (typeName.Length > 0)
						{
							// The span from GetType through its closing parenthesis is replaced.
							// Example: GetType(String()) becomes typeof(String[]).
							csInstructions = StringFunctions.ReplaceAt(csInstructions, getTypeIndex, 1 + closeParenIndex - getTypeIndex, "typeof(" + typeName + ")");
							if (App.InferTypes)
							{
								TypeInferenceTracker.Register(typeName);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts TryCast(x, T) to "x as T", putting the result in parentheses when a member access
	/// follows. Processing stops for the rest of the line at the first call that has no matching
	/// parenthesis, no arguments, or a number of arguments other than two.
	/// </summary>
	public static void ConvertTryCasts(ref string csInstructions)
	{
		if (csInstructions.IndexOf('(') == -1)
		{
			return;
		}

		int index = -1;
		// Each search starts after the previous match, and a rewritten call no longer contains the
		// keyword.
		while ((index = StringTools.IndexOfWord(csInstructions, "TryCast", index + 1, true)) > -1)
		{
			if (App.Aborted)
			{
				return;
			}
			if (StringTools.NextChar(csInstructions, index + "TryCast".Length) == '(')
			{
				// The call's parenthesis is taken to start right after the keyword.
				int i = index + "TryCast".Length;
				int j = Brackets.IndexOfClosingBracket(csInstructions, i);
				if (j == -1)
				{
					return;
				}
				string originalString = Brackets.GetInnerText(csInstructions, i, j);
				if (originalString.Length == 0)
				{
					return;
				}

				string[] parameters = StringTools.Split(originalString, ',', false);
				if (parameters.Length != 2)
				{
					return;
				}

				string targetType = parameters[1].Trim();
				// Generic arguments in the target type are converted to C# angle-bracket form in
				// place.
				ConvertTypeArguments(ref targetType, out string typeArguments, false, -1, -1);
				// A type ending in ')' has its trailing parenthesis group passed to
				// StatementHelper.RemoveParentheses.
				if (StringFunctions.EndsWith(targetType, ')'))
				{
					int newParenIndex = Brackets.IndexOfOpeningParenthesis(targetType, targetType.Length - 1);
					if (newParenIndex > -1)
					{
						StatementHelper.RemoveParentheses(ref targetType, newParenIndex);
					}
				}
				if (App.InferTypes)
				{
					TypeInferenceTracker.Register(targetType);
				}

				// Example: TryCast(o, Form).Show() becomes (o as Form).Show(). Without the
				// parentheses, ".Show()" would apply to the type and not to the result.
				string tryCastParam = parameters[0].Trim() + " as " + targetType;

				// the expression must be enclosed in parentheses if it's followed by dot-notation
				if (StringTools.NextChar(csInstructions, j + 1) == '.')
				{
					csInstructions = StringFunctions.ReplaceAt(csInstructions, index, 1 + j - index, "(" + tryCastParam + ")");
				}
				else
				{
					csInstructions = StringFunctions.ReplaceAt(csInstructions, index, 1 + j - index, tryCastParam);
				}
			}
		}
	}

	/// <summary>
	/// Converts a Catch line. A bare Catch stays bare. "Catch ex As T" becomes "catch (T ex)".
	/// "Catch ex", which reuses a variable, takes its type from the block's recorded catch
	/// variables, or object when none matches. A When filter becomes " when (condition)". Any named
	/// variable is added to the symbol table at the method's level.
	/// </summary>
	public static void ConvertCatchStatement(ref string csInstructions, LineConverter.ConversionState context)
	{
		// A line holding only the keyword is lower-cased and needs nothing else.
		if (csInstructions.Trim() == VbKeywords.Catch)
		{
			csInstructions = StringTools.ReplaceText(csInstructions, VbKeywords.Catch, "catch", false, false, true);
			return;
		}

		int catchIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.Catch, 0, true);
		// The When clause is cut off first, so the As search and the name parsing do not see its
		// condition.
		int whenIndex = StringTools.IndexOfText(csInstructions, " When ", 0, false, true);
		string whenClause = "";
		if (whenIndex > -1)
		{
			string whenCondition = csInstructions.Substring(whenIndex + " When".Length).Trim();
			whenClause = " when (" + whenCondition + ")";
			csInstructions = csInstructions.Substring(0, whenIndex);
		}

		string errorName = "";
		string errorType = "";
		string typeArguments = "";
		string arrayBrackets = "";
		// The As search starts at the Catch keyword, so nothing before it is matched.
		int asIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.As, catchIndex, true);
		int nameStart = catchIndex + VbKeywords.Catch.Length + 1;
		if (asIndex > -1)
		{
			// The name and the type are split. The type name, its type arguments and its array
			// rank are each converted to C# form.
			DeclarationParser.SplitNameAndType(csInstructions.Substring(nameStart).Trim(), out errorName, out string vbType);
			Expressions.GetTypeName(vbType, out string typeName, out string vbTypeArguments, out string vbArrayBrackets);
			errorType = TypeConverter.ConvertTypeName(typeName);
			typeArguments = TypeArguments.Convert(vbTypeArguments);
			arrayBrackets = Expressions.ConvertArrayRank(vbArrayBrackets);
		}
		else if (csInstructions.Trim().Length > VbKeywords.Catch.Length)
		{
			// Without As, the text after Catch is a variable declared earlier. Its type comes from
			// the first recorded catch variable that matches, or object when none does.
			errorName = csInstructions.Substring(nameStart).Trim();
			bool wasThereOne = false;
			for (int i = 0; i < context.Block.CatchVariables.Count; i++)
			{
				if (context.Block.CatchVariables[i].TryMatch(errorName, out string matchedType, out string matchedTypeArguments, out string matchedArrayBrackets))
				{
					errorType = matchedType;
					typeArguments = matchedTypeArguments;
					arrayBrackets = matchedArrayBrackets;
					wasThereOne = true;
					break;
				}
			}
			if (!wasThereOne)
			{
				errorType = "object";
			}
		}
		string exceptionDefinition;
		// Only a named variable gets a declaration in parentheses and a symbol-table entry.
		// Otherwise the result is a bare catch.
		if (errorName.Length > 0)
		{
			exceptionDefinition = "catch (" + errorType + typeArguments + arrayBrackets + " " + errorName + ")";
			SymbolTable.Current.AddVariable(errorName, context.Method.Level, errorType, typeArguments, arrayBrackets, false, false, false, false, false);
		}
		else
		{
			exceptionDefinition = "catch";
		}
		// Everything from the keyword to the end of the line becomes the C# header, so the
		// indentation before the keyword is kept.
		csInstructions = StringFunctions.ReplaceAt(csInstructions, catchIndex, csInstructions.Length - catchIndex, exceptionDefinition);
		if (whenClause.Length > 0)
		{
			csInstructions = csInstructions + whenClause;
		}
	}

	/// <summary>
	/// Converts a local declaration "Dim/Const name [As Type] [= value]" into C# text and records
	/// the variable in SymbolTable.Current. The steps run in this order: drop a default value the
	/// code does not need, optionally comment out or remove an unused local, demote a Const that C#
	/// cannot hold, handle "= null" and As New, remove the type arguments, convert the initializer,
	/// work out array brackets and the type, add a default value where needed, and replace Dim with
	/// the C# type. Last, an object or var local becomes dynamic when it is used late-bound or
	/// assigned from CreateObject.
	/// </summary>
	public static void ConvertLocalDeclaration(ref string csInstructions, LineConverter.ConversionState context, out string variableName, out string arrayBrackets, List<string> csLines, int index, bool checkUnused, bool isPreprocessing)
	{
		arrayBrackets = "";
		variableName = DeclarationParser.GetDeclaredName(csInstructions);
		bool dropDefaultInitializer = false;
		// As New declarations always construct a value, so the default-dropping check is skipped.
		if (StringTools.IndexOfWord(csInstructions, "As new", 0, true) == -1)
		{
			// The check also skips sized arrays such as "a(5) As T", which contain ") As" but not
			// "() As".
			if (StringTools.IndexOfWord(csInstructions, ") As", 0, true) == -1 || StringTools.IndexOfWord(csInstructions, "() As", 0, true) > -1)
			{
				// When the first later assignment to the variable is found on a line that is not a
				// loop, condition or try statement, that assignment supplies the value, and the
				// default added below can be dropped.
				if (DeclarationParser.FindFirstAssignment(csLines, index, variableName, out int assignmentLine, out string assignedValue, out bool assignedInBlock) && !StatementClassifier.IsBlockStatement(csLines[assignmentLine].TrimEnd(), out bool isLoop, out bool isConditional, out bool isTry))
				{
					// With no '=' the flag is set and used when the As clause is replaced. An
					// explicit "= null" initializer is removed here as well.
					int assignmentEqualsIndex = csInstructions.IndexOf('=');
					if (assignmentEqualsIndex == -1)
					{
						dropDefaultInitializer = true;
					}
					else if (StringTools.StartsWithAt(csInstructions, assignmentEqualsIndex + 1, "null", true, false, true))
					{
						dropDefaultInitializer = true;
						csInstructions = csInstructions.Substring(0, assignmentEqualsIndex).TrimEnd();
					}
				}
			}
		}
		// The unused-local check is skipped during the type-inference preprocessing pass.
		if (checkUnused && !(App.InferTypes && isPreprocessing))
		{
			if (Options.Conversion.CommentOutUnusedLocals || Options.Conversion.RemoveUnusedLocals)
			{
				// Names the block already lists in DeclaredNames, and names with the generated
				// prefix, are always kept.
				if (!context.Block.DeclaredNames.Contains(variableName) && !StringFunctions.StartsWith(variableName, ConversionConstants.GeneratedPrefix))
				{
					// A declaration whose initializer may have side effects is kept even if
					// unused. That covers a non-simple initializer expression and As New.
					bool hasSideEffects = false;
					int initializerEqualsIndex = csInstructions.IndexOf('=');
					if (initializerEqualsIndex > -1)
					{
						string initializer = csInstructions.Substring(initializerEqualsIndex + 1).Trim();
						if (initializer.Length > 0 && !Expressions.IsSimpleValue(initializer))
						{
							hasSideEffects = true;
						}
					}
					else if (StringTools.IndexOfWord(csInstructions, VbKeywords.As + " new", 0, true) > -1)
					{
						hasSideEffects = true;
					}
					// The variable counts as unused when no later line uses it.
					// CommentOutUnusedLocals is checked first, so it wins when both options are
					// on.
					if (!hasSideEffects && !LineSearch.IsIdentifierUsed(csLines, variableName, Scope.Local, index + 1, false, false, out int usageIndex, ""))
					{
						if (Options.Conversion.CommentOutUnusedLocals)
						{
							NotificationHelper.ReportNotification(ConversionNotificationKey.CommentedUnusedLocalVariable);
							csInstructions = ConstantData.CommentOut(csInstructions);
							return;
						}
						if (Options.Conversion.RemoveUnusedLocals)
						{
							csInstructions = "";
							return;
						}
					}
				}
			}
		}
		// A Const that C# cannot hold as const becomes a plain Dim. That applies to date types,
		// values built with Convert.*, ToString(), Chr, ChrW, Asc or AscW, and '+' expressions
		// with a string operand on either side.
		bool isConst = StringTools.StartsWithAt(csInstructions, 0, VbKeywords.Const, true, false, true);
		if (isConst)
		{
			bool hasDot = csInstructions.IndexOf('.') > -1;
			if (StringTools.IndexOfWord(csInstructions, "As", 0, true) > -1 && (StringTools.IndexOfWord(csInstructions, "As Date", 0, true) > -1 || StringTools.IndexOfWord(csInstructions, "As DateTime", 0, false) > -1 || hasDot && StringTools.IndexOfWord(csInstructions, "As System.DateTime", 0, false) > -1))
			{
				isConst = false;
			}
			else
			{
				// Before the call checks, StatementHelper.NormalizeConstDeclaration rewrites the
				// declaration.
				StatementHelper.NormalizeConstDeclaration(ref csInstructions);
				// The call checks apply only to text with a parenthesis. Otherwise the '+' check
				// looks at the expressions on each side of the first plus sign.
				if (csInstructions.IndexOf('(') > -1)
				{
					if (hasDot)
					{
						// With a dot in the line, Convert.* calls (with or without a space after
						// '=') and ToString() calls are not constant expressions.
						if (StringTools.IndexOfText(csInstructions, "= Convert.", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, "= System.Convert.", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, "=Convert.", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, "=System.Convert.", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, ".ToString()", 0, false, false) > -1)
						{
							isConst = false;
						}
					}
					// Character conversion functions are also treated as non-constant and demote
					// the declaration.
					if (isConst && (StringTools.IndexOfText(csInstructions, "ChrW(", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, "Chr(", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, "AscW(", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, "Asc(", 0, false, false) > -1))
					{
						isConst = false;
					}
				}
				else
				{
					int plusIndex = csInstructions.IndexOf('+');
					if (plusIndex > -1)
					{
						if (TypeInference.IsStringExpression(Expressions.GetExpressionOnLeft(csInstructions, plusIndex, ExpressionOptions.None)))
						{
							isConst = false;
						}
						else if (TypeInference.IsStringExpression(Expressions.GetExpressionOnRight(csInstructions, plusIndex, ExpressionOptions.None)))
						{
							isConst = false;
						}
					}
				}
			}
			// Replacing Const with Dim sends the demoted declaration down the ordinary variable
			// path below.
			if (!isConst)
			{
				csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Const, VbKeywords.Dim, false, true);
			}
		}
		bool initializedToNull = false;
		// A trailing "= null" on a line with only one '=' is removed and remembered. A default
		// value that fits the type is added back later, so a value type does not get null.
		if (StringFunctions.EndsWith(csInstructions, "= null") && csInstructions.IndexOf('=') == csInstructions.LastIndexOf('='))
		{
			csInstructions = csInstructions.Replace("= null", "").TrimEnd(' ');
			initializedToNull = true;
		}
		int equalsIndex = StringTools.IndexOfText(csInstructions, '=', 0);
		int typeStart = 0;
		// The As clause is found before the initializer is looked at. An As that comes after the
		// '=' belongs to the value, such as a lambda, and is ignored.
		int asIndex = StringTools.IndexOfText(csInstructions, " As ", 0, false, true);
		if (equalsIndex > -1 && asIndex > equalsIndex)
		{
			asIndex = -1;
		}
		// An As New clause is rewritten by StatementHelper.ConvertAsNew. Then the '=' position is
		// found again, because the text has changed.
		if (asIndex > 0 && asIndex == StringTools.IndexOfText(csInstructions, " As new ", 0, false, true))
		{
			StatementHelper.ConvertAsNew(ref csInstructions, asIndex + 1);
			equalsIndex = csInstructions.IndexOf('=');
		}
		// Type arguments before the '=' are removed here and returned in typeArguments. They come
		// back when Dim is replaced by the full C# type.
		if (ConvertTypeArguments(ref csInstructions, out string typeArguments, true, 0, equalsIndex))
		{
			equalsIndex = csInstructions.IndexOf('=');
		}
		string inferredType = "";
		string inferredTypeArguments = "";
		string inferredArrayBrackets = "";
		string vbType = "";
		bool isArray = false;
		bool isArrayInitializer = false;
		bool hasDeferredInitializer = false;
		string deferredInitializer = "";
		// An '=' at any index above zero counts as an initializer.
		bool hasInitializer = equalsIndex > 0;
		if (hasInitializer)
		{
			// ConvertInitializer may clear hasInitializer and move an array initializer into
			// deferredInitializer. It also sets vbType, array brackets and inferred type details
			// through its ref parameters.
			ConvertInitializer(ref csInstructions, false, variableName, context, isConst, ref hasInitializer, ref equalsIndex, ref isArrayInitializer, ref isArray, ref hasDeferredInitializer, ref deferredInitializer, ref arrayBrackets, ref asIndex, ref typeStart, ref vbType, ref inferredType, ref inferredTypeArguments, ref inferredArrayBrackets, ref typeArguments);
		}
		// This branch handles declarations without an initializer, including those whose
		// initializer was deferred: arrays, the As clause and the fallback type Object.
		if (!hasInitializer)
		{
			int openParenIndex = csInstructions.IndexOf('(');
			isArray = openParenIndex > -1;
			if (isArray)
			{
				// A bare "a()" or "a(5)" with no As clause gets " As Object", so the array has an
				// element type.
				if (asIndex == -1 && !hasDeferredInitializer && Brackets.IndexOfClosingParenthesis(csInstructions, openParenIndex) == csInstructions.Length - 1 && openParenIndex - 1 > 0 && Identifiers.IsIdentifierChar(StringTools.PreviousChar(csInstructions, openParenIndex - 1)))
				{
					csInstructions = csInstructions + " As Object";
				}
				string declaredArrayType = DeclarationParser.GetArrayDeclarationType(csInstructions);
				StatementHelper.ExtractArrayBrackets(ref csInstructions, out string vbArrayBrackets, "");
				// Brackets made only of square brackets, commas and spaces go through
				// StatementHelper.ConvertArrayDeclaration, which may create a deferred initializer
				// for sized arrays. Any other brackets are used as they are.
				if (StringTools.ConsistsOf(vbArrayBrackets, "[] ,"))
				{
					StatementHelper.ConvertArrayDeclaration(csInstructions, typeArguments, vbArrayBrackets, declaredArrayType, out arrayBrackets, ref deferredInitializer, ref hasDeferredInitializer, out isArrayInitializer);
				}
				else
				{
					arrayBrackets = vbArrayBrackets;
				}
			}
			// The As clause is found again because the bracket extraction has changed the text.
			asIndex = StringTools.IndexOfText(csInstructions, " " + VbKeywords.As + " ", 0, false, true);
			if (asIndex > 0)
			{
				typeStart = asIndex + (" " + VbKeywords.As + " ").Length;
				vbType = csInstructions.Substring(typeStart).Trim();
			}
			else
			{
				// A declaration without As is of type Object. With a deferred initializer and
				// Option Infer on, it becomes var, and the type is inferred from the declaration
				// together with the deferred text.
				vbType = "Object";
				if (hasDeferredInitializer)
				{
					string fullDeclaration = csInstructions + deferredInitializer;
					int fullEqualsIndex = fullDeclaration.IndexOf('=');
					if (fullEqualsIndex > -1)
					{
						arrayBrackets = "";
						if (OptionInfer.IsOn)
						{
							vbType = "var";
							TypeConverter.InferType(fullDeclaration, fullEqualsIndex, out inferredType, out inferredTypeArguments, out inferredArrayBrackets);
						}
					}
				}
			}
		}
		string registeredTypeArguments;
		// The symbol table receives the inferred type details when there are any. The declaration
		// text itself uses the converted vbType.
		if (inferredTypeArguments.Length > 0)
		{
			registeredTypeArguments = TypeArguments.Convert(inferredTypeArguments);
		}
		else
		{
			registeredTypeArguments = typeArguments;
		}
		string csType = TypeConverter.ConvertTypeName(vbType);
		string registeredType;
		if (inferredType.Length > 0)
		{
			registeredType = TypeConverter.ConvertTypeName(inferredType);
		}
		else
		{
			registeredType = csType;
		}
		string registeredArrayBrackets;
		if (inferredArrayBrackets.Length > 0)
		{
			registeredArrayBrackets = Expressions.ConvertArrayRank(inferredArrayBrackets);
			isArray = true;
		}
		else
		{
			registeredArrayBrackets = arrayBrackets;
		}
		if (hasInitializer)
		{
			csInstructions = StringTools.ReplaceText(csInstructions, "new " + vbType, "new " + vbType, false, false, false);
		}
		string defaultInitializer;
		// A declaration that was initialized to null gets " = null" if it is an array, and
		// otherwise the type's default from Converter.GetDefaultValue.
		if (initializedToNull)
		{
			if (isArray)
			{
				defaultInitializer = " = null";
			}
			else
			{
				defaultInitializer = " = " + Converter.GetDefaultValue(registeredType, registeredTypeArguments, false);
			}
		}
		else if (!hasInitializer && !hasDeferredInitializer)
		{
			// A declaration with no initializer at all gets a default value too. Arrays get null
			// unless an array initializer was produced, and other types get their type default.
			if (isArray)
			{
				if (isArrayInitializer)
				{
					defaultInitializer = "";
				}
				else
				{
					defaultInitializer = " = null";
				}
			}
			else
			{
				defaultInitializer = " = " + Converter.GetDefaultValue(csType, typeArguments, false);
			}
		}
		else
		{
			defaultInitializer = "";
		}
		// typeStart 0 means the As clause was not recorded, so the default value is appended at
		// the end.
		if (typeStart == 0)
		{
			if (defaultInitializer.Length > 0)
			{
				csInstructions = csInstructions + defaultInitializer;
			}
		}
		else if (defaultInitializer.Length > 0 && !hasInitializer)
		{
			// When the default value can be dropped, the As clause is only removed. Otherwise the
			// default value takes its place.
			if (dropDefaultInitializer)
			{
				csInstructions = StringTools.ReplaceText(csInstructions, " " + VbKeywords.As + " " + vbType, "", false, false, true);
			}
			else
			{
				csInstructions = StringTools.ReplaceText(csInstructions, " " + VbKeywords.As + " " + vbType, defaultInitializer, false, false, true);
			}
		}
		else
		{
			csInstructions = StringTools.ReplaceText(csInstructions, " " + VbKeywords.As + " " + vbType, "", false, false, true);
		}
		// A Const that is still constant becomes "const Type". It is recorded with the constant
		// flag and returns early, so the dynamic checks never apply to it.
		if (isConst)
		{
			csInstructions = StringTools.ReplaceText(csInstructions, VbKeywords.Const + " ", "const " + csType + " ", false, false, true);
			SymbolTable.Current.AddVariable(variableName, context.Method.Level, csType, "", "", false, true, false, false, false);
			return;
		}
		// The C# type is built from the converted name, its type arguments and its array brackets,
		// and it replaces the Dim keyword.
		string declarationType = csType + typeArguments + arrayBrackets;
		csInstructions = StringTools.ReplaceText(csInstructions, "Dim", declarationType, false, false, true);
		// The variable is recorded with the registered type details, which may be inferred ones,
		// at the current method level.
		SymbolTable.Current.AddVariable(variableName, context.Method.Level, registeredType, registeredTypeArguments, registeredArrayBrackets, false, false, false, false, false);
		// The deferred array initializer goes after the declaration text, so it follows the
		// variable name.
		if (hasDeferredInitializer)
		{
			csInstructions = csInstructions + deferredInitializer;
		}
		// Only non-array locals can become dynamic.
		if (registeredArrayBrackets.Length == 0)
		{
			bool madeDynamic = false;
			// A var local assigned from CreateObject becomes dynamic, so members of the object it
			// returns are resolved at run time.
			if (csType == "var")
			{
				if (StringTools.IndexOfText(csInstructions, "CreateObject", 0, false, false) > -1)
				{
					csInstructions = StringTools.ReplaceWord(csInstructions, "var", "dynamic", false, true);
					madeDynamic = true;
				}
			}
			else if (csType == "object" && csLines != null && StringTools.StartsWithAt(csInstructions, 0, "object ", true, true, true))
			{
				if (StringTools.IndexOfText(csInstructions, "CreateObject", 0, false, false) > -1)
				{
					csInstructions = StringTools.ReplaceWord(csInstructions, "object", "dynamic", false, true);
					madeDynamic = true;
				}
				else
				{
					// For an object local, each line up to the end of the method is checked. Blank
					// lines and comments are skipped, and trailing comments are removed first.
					int methodEnd = LineSearch.FindMethodEnd(csLines, index);
					for (int lineIndex = index; lineIndex < methodEnd; lineIndex++)
					{
						string line = csLines[lineIndex].Trim();
						if (line.Length == 0 || StringFunctions.StartsWith(line, ConstantData.CommentStart))
						{
							continue;
						}
						ConstantData.SplitTrailingComment(ref line, out string trailingComment);
						// The first late-bound use of the variable makes it dynamic and ends the
						// scan.
						if (DeclarationHelper.IsLateBoundUse(line, variableName))
						{
							csInstructions = StringTools.ReplaceWord(csInstructions, "object", "dynamic", false, true);
							madeDynamic = true;
							break;
						}
						// A later assignment "name = CreateObject(...)", with or without the
						// Microsoft.VisualBasic.Interaction qualifier, also makes the variable
						// dynamic.
						if (line.IndexOf('(') > -1 && line.IndexOf('=') > -1 && StringTools.StartsWithAt(line, 0, variableName, false, false, false) && line.Length > variableName.Length && StringTools.NextChar(line, variableName.Length) == '=')
						{
							int lineEqualsIndex = line.IndexOf('=');
							if (StringTools.StartsWithAt(line, lineEqualsIndex + 1, "CreateObject(", true, false, false) || StringTools.StartsWithAt(line, lineEqualsIndex + 1, "Microsoft.VisualBasic.Interaction.CreateObject(", true, false, false))
							{
								csInstructions = StringTools.ReplaceWord(csInstructions, "object", "dynamic", false, true);
								madeDynamic = true;
								break;
							}
						}
					}
				}
			}
			// During a project conversion, a dynamic local makes the project need the C# runtime
			// reference.
			if (madeDynamic && ProjectContext.Instance.IsProjectConversion)
			{
				ProjectContext.Instance.SetRequiresCSharpReference(true);
			}
		}
	}

	/// <summary>
	/// Converts a field declaration in the same broad way as ConvertLocalDeclaration, and adds the
	/// member modifiers. Shadows becomes new, Shared becomes static, ReadOnly becomes readonly,
	/// WithEvents is reported through withEvents, module fields become static, and a demoted Const
	/// becomes readonly (in modules) or static readonly. A tuple type is hidden behind a
	/// placeholder while the line is edited and put back in the finally block. An instance
	/// initializer may move to the constructor. With recordSymbols the field is added to
	/// SymbolTable.Current. Without it, the existing entry's kind is updated and object fields with
	/// late-bound uses become dynamic.
	/// </summary>
	public static void ConvertFieldDeclaration(string accessModifier, ref string csInstructions, LineConverter.ConversionState context, bool isStructure, bool isModule, out string fieldName, string typeName, bool recordSymbols, out string arrayBrackets, out bool withEvents, List<string> csLines, int index, MemberContext memberContext)
	{
		arrayBrackets = "";
		withEvents = false;
		fieldName = DeclarationParser.GetDeclaredName(csInstructions);
		int asIndex = StringTools.IndexOfText(csInstructions, " As ", 0, false, true);
		// A tuple type is an As clause followed directly by a parenthesis, as in "As (a As
		// Integer, b As String)".
		bool isTuple = asIndex > -1 && StringTools.NextChar(csInstructions, asIndex + " As ".Length) == '(';
		string tupleElements = "";
		if (isTuple)
		{
			int tupleOpenIndex = csInstructions.IndexOf('(', asIndex);
			int tupleCloseIndex = Brackets.IndexOfClosingBracket(csInstructions, tupleOpenIndex);
			if (tupleCloseIndex > -1)
			{
				// The tuple's elements are converted by ConvertParameterList with unnamed elements
				// allowed. The placeholder keeps the element list out of the type and array
				// handling below.
				tupleElements = ConvertParameterList(Brackets.GetInnerText(csInstructions, tupleOpenIndex, tupleCloseIndex), out bool tupleHasOptional, out bool tupleHasOptionalByRef, false, false, true, csLines, index);
				if (tupleElements.Length > 0)
				{
					csInstructions = StringFunctions.ReplaceAt(csInstructions, tupleOpenIndex, 1 + tupleCloseIndex - tupleOpenIndex, "DorbevoTuplePlaceholder");
				}
				else
				{
					// An empty element list means no tuple, so nothing needs restoring.
					isTuple = false;
				}
			}
		}
		// Every exit, including the early return for constants, runs the finally block that
		// restores the tuple.
		try
		{
			bool isConst = StringTools.IndexOfWord(csInstructions, VbKeywords.Const, 0, true) > -1;
			string csAccessModifier = DeclarationHelper.ConvertAccessModifier(accessModifier);
			// The Const demotion rules match those for locals: dates, Convert.* and ToString()
			// calls, character functions, and '+' with a string operand.
			if (isConst)
			{
				bool hasDot = csInstructions.IndexOf('.') > -1;
				if (StringTools.IndexOfWord(csInstructions, "As", 0, true) > -1 && (StringTools.IndexOfWord(csInstructions, "As Date", 0, true) > -1 || StringTools.IndexOfWord(csInstructions, "As DateTime", 0, false) > -1 || hasDot && StringTools.IndexOfWord(csInstructions, "As System.DateTime", 0, false) > -1))
				{
					isConst = false;
				}
				else
				{
					StatementHelper.NormalizeConstDeclaration(ref csInstructions);
					if (csInstructions.IndexOf('(') > -1)
					{
						if (hasDot)
						{
							if (StringTools.IndexOfText(csInstructions, "= Convert.", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, "= System.Convert.", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, "=Convert.", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, "=System.Convert.", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, ".ToString()", 0, false, false) > -1)
							{
								isConst = false;
							}
						}
						if (isConst && (StringTools.IndexOfText(csInstructions, "ChrW(", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, "Chr(", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, "AscW(", 0, false, false) > -1 || StringTools.IndexOfText(csInstructions, "Asc(", 0, false, false) > -1))
						{
							isConst = false;
						}
					}
					else
					{
						int plusIndex = csInstructions.IndexOf('+');
						if (plusIndex > -1)
						{
							if (TypeInference.IsStringExpression(Expressions.GetExpressionOnLeft(csInstructions, plusIndex, ExpressionOptions.None)))
							{
								isConst = false;
							}
							else if (TypeInference.IsStringExpression(Expressions.GetExpressionOnRight(csInstructions, plusIndex, ExpressionOptions.None)))
							{
								isConst = false;
							}
						}
					}
				}
				if (!isConst)
				{
					// A demoted module constant becomes ReadOnly and is made static below with the
					// other module fields. In a class it becomes Shared ReadOnly.
					if (isModule)
					{
						csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Const, VbKeywords.ReadOnly, false, true);
					}
					else
					{
						csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Const, VbKeywords.Shared + " " + VbKeywords.ReadOnly, false, true);
					}
				}
			}
			// Shadows is removed here and comes back as new, placed after the access modifier.
			bool isShadows = false;
			if (StringTools.IndexOfWord(csInstructions, VbKeywords.Shadows, 0, true) > -1)
			{
				csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Shadows + " ", "", false, true);
				isShadows = true;
			}
			bool isShared = false;
			bool isReadOnly = false;
			if (!isConst)
			{
				// WithEvents is removed from the text and only reported, so the caller can wire up
				// the handlers.
				if (StringTools.IndexOfWord(csInstructions, VbKeywords.WithEvents, 0, true) > -1)
				{
					csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.WithEvents + " ", "", false, true);
					withEvents = true;
				}
				if (StringTools.IndexOfWord(csInstructions, "Shared ", 0, true) > -1)
				{
					isShared = true;
					csInstructions = StringTools.ReplaceWord(csInstructions, "Shared ", "static ", false, true);
				}
				if (StringTools.IndexOfWord(csInstructions, VbKeywords.ReadOnly + " ", 0, true) > -1)
				{
					isReadOnly = true;
					// Shared has already been replaced by static, so "ReadOnly static" is put in
					// the C# order "static readonly" before any other ReadOnly is lower-cased.
					csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.ReadOnly + " static", "static readonly", false, true);
					csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.ReadOnly + " ", "readonly ", false, true);
				}
				// Module members are implicitly shared, and a C# static class allows only static
				// members, so static goes after the access keyword.
				if (isModule && !isShared && !isStructure)
				{
					isShared = true;
					csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Public + " ", VbKeywords.Public + " static ", false, true);
					csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Friend + " ", VbKeywords.Friend + " static ", false, true);
					csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Private + " ", VbKeywords.Private + " static ", false, true);
				}
			}
			// As with locals, a lone "= null" is removed and later replaced with a default value
			// that fits the type.
			bool initializedToNull = false;
			if (StringFunctions.EndsWith(csInstructions, "= null") && csInstructions.IndexOf('=') == csInstructions.LastIndexOf('='))
			{
				csInstructions = csInstructions.Replace("= null", "").TrimEnd(' ');
				initializedToNull = true;
			}
			int equalsIndex = StringTools.IndexOfText(csInstructions, '=', 0);
			int typeStart = 0;
			// An As clause that comes after the '=' belongs to the initializer and is ignored.
			asIndex = StringTools.IndexOfText(csInstructions, " As ", 0, false, true);
			if (equalsIndex > -1 && asIndex > equalsIndex)
			{
				asIndex = -1;
			}
			if (asIndex > 0 && asIndex == StringTools.IndexOfText(csInstructions, " As new ", 0, false, true))
			{
				StatementHelper.ConvertAsNew(ref csInstructions, asIndex + 1);
				equalsIndex = csInstructions.IndexOf('=');
			}
			// Type arguments are removed before the '=' and come back as part of the declared
			// type.
			if (ConvertTypeArguments(ref csInstructions, out string typeArguments, true, 0, equalsIndex))
			{
				equalsIndex = csInstructions.IndexOf('=');
			}
			string vbType = "";
			bool isArray = false;
			bool isArrayInitializer = false;
			bool hasDeferredInitializer = false;
			string deferredInitializer = "";
			bool hasInitializer = equalsIndex > 0;
			if (hasInitializer)
			{
				string inferredType = "";
				string inferredTypeArguments = "";
				string inferredArrayBrackets = "";
				ConvertInitializer(ref csInstructions, true, fieldName, context, isConst, ref hasInitializer, ref equalsIndex, ref isArrayInitializer, ref isArray, ref hasDeferredInitializer, ref deferredInitializer, ref arrayBrackets, ref asIndex, ref typeStart, ref vbType, ref inferredType, ref inferredTypeArguments, ref inferredArrayBrackets, ref typeArguments);
				// An instance field (not const, shared or read-only) in a named type may have its
				// initializer moved by MoveInitializerToConstructor. When that happens the field
				// keeps no initializer, and with recordSymbols the moved assignment is recorded as
				// a deferred field initialization.
				if (hasInitializer && !isConst && typeName.Length > 0 && !isShared && !isReadOnly && fieldName.Length > 0 && MoveInitializerToConstructor(ref csInstructions, withEvents, out string movedInitializer))
				{
					hasInitializer = false;
					if (recordSymbols)
					{
						SymbolTable.Current.AddDeferredFieldInitialization(fieldName + movedInitializer, memberContext);
					}
				}
			}
			// This branch handles declarations without an initializer. The array and As-clause
			// handling is the same as for locals, but the fallback type Object is never replaced
			// by var.
			if (!hasInitializer)
			{
				int openParenIndex = csInstructions.IndexOf('(');
				isArray = openParenIndex > -1;
				if (isArray)
				{
					if (asIndex == -1 && !hasDeferredInitializer && Brackets.IndexOfClosingParenthesis(csInstructions, openParenIndex) == csInstructions.Length - 1 && openParenIndex - 1 > 0 && Identifiers.IsIdentifierChar(StringTools.PreviousChar(csInstructions, openParenIndex - 1)))
					{
						csInstructions = csInstructions + " As Object";
					}
					string declaredArrayType = DeclarationParser.GetArrayDeclarationType(csInstructions);
					StatementHelper.ExtractArrayBrackets(ref csInstructions, out string vbArrayBrackets, "");
					if (StringTools.ConsistsOf(vbArrayBrackets, "[] ,"))
					{
						StatementHelper.ConvertArrayDeclaration(csInstructions, typeArguments, vbArrayBrackets, declaredArrayType, out arrayBrackets, ref deferredInitializer, ref hasDeferredInitializer, out isArrayInitializer);
					}
					else
					{
						arrayBrackets = vbArrayBrackets;
					}
				}
				asIndex = StringTools.IndexOfText(csInstructions, " " + VbKeywords.As + " ", 0, false, true);
				if (asIndex > 0)
				{
					typeStart = asIndex + (" " + VbKeywords.As + " ").Length;
					vbType = csInstructions.Substring(typeStart).Trim();
				}
				else
				{
					vbType = "Object";
				}
			}
			string csType = TypeConverter.ConvertTypeName(vbType);
			if (hasInitializer)
			{
				csInstructions = StringTools.ReplaceText(csInstructions, "new " + vbType, "new " + vbType, false, false, false);
			}
			string defaultInitializer;
			// Only fields that were explicitly initialized to null get an explicit default. Other
			// fields rely on C# initializing every field to its default.
			if (initializedToNull)
			{
				if (isArray)
				{
					defaultInitializer = " = null";
				}
				else
				{
					defaultInitializer = " = " + Converter.GetDefaultValue(csType, typeArguments, false);
				}
			}
			else
			{
				defaultInitializer = "";
			}
			// The default value is appended when no As clause was recorded. Otherwise it takes the
			// As clause's place, or the As clause is simply removed.
			if (typeStart == 0)
			{
				if (defaultInitializer.Length > 0)
				{
					csInstructions = csInstructions + defaultInitializer;
				}
			}
			else if (defaultInitializer.Length > 0)
			{
				csInstructions = StringTools.ReplaceText(csInstructions, " " + VbKeywords.As + " " + vbType, defaultInitializer, false, false, true);
			}
			else
			{
				csInstructions = StringTools.ReplaceText(csInstructions, " " + VbKeywords.As + " " + vbType, "", false, false, true);
			}
			if (isConst)
			{
				if (csAccessModifier.Length > 0)
				{
					// "Access Const" becomes "access const Type". Without a Visual Basic modifier,
					// the Const alone is replaced and the converted default modifier is added.
					if (accessModifier.Length > 0)
					{
						csInstructions = StringTools.ReplaceWord(csInstructions, accessModifier + " " + VbKeywords.Const + " ", csAccessModifier + " const " + csType + " ", false, true);
					}
					else
					{
						csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Const + " ", csAccessModifier + " const " + csType + " ", false, true);
					}
				}
				// A shadowing constant gets new before const.
				if (isShadows)
				{
					csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Const + " ", "new const ", false, true);
				}
				// With recordSymbols the constant is recorded and the method returns. The dynamic
				// checks below do not apply to constants.
				if (recordSymbols)
				{
					SymbolTable.Current.AddField(fieldName, typeName, csAccessModifier, csType, "", "", false, false, false, true, false, false, false);
					return;
				}
			}
			else
			{
				// The C# type goes after the modifiers. For each combination of static and
				// readonly, the matching modifier text is replaced, with new added when the field
				// shadowed a member.
				string declarationType = csType + typeArguments + arrayBrackets;
				string vbAccessPrefix;
				if (accessModifier.Length == 0)
				{
					vbAccessPrefix = "";
				}
				else
				{
					vbAccessPrefix = accessModifier + " ";
				}
				string csAccessPrefix;
				if (csAccessModifier.Length == 0)
				{
					csAccessPrefix = "";
				}
				else
				{
					csAccessPrefix = csAccessModifier + " ";
				}
				if (isShared && isReadOnly)
				{
					csInstructions = StringTools.ReplaceText(csInstructions, vbAccessPrefix + "static readonly ", csAccessPrefix + (isShadows ? "new " : "") + "static readonly " + declarationType + " ", false, false, true);
				}
				else if (isShared)
				{
					csInstructions = StringTools.ReplaceText(csInstructions, vbAccessPrefix + "static ", csAccessPrefix + (isShadows ? "new " : "") + "static " + declarationType + " ", false, false, true);
				}
				else if (isReadOnly)
				{
					csInstructions = StringTools.ReplaceText(csInstructions, vbAccessPrefix + "readonly ", csAccessPrefix + (isShadows ? "new " : "") + "readonly " + declarationType + " ", false, false, true);
				}
				else if (vbAccessPrefix.Length == 0)
				{
					// Without any Visual Basic modifier, the C# modifier, new and the type are
					// placed in front of the trimmed line, after its indentation.
					csInstructions = StringTools.GetLeadingWhiteSpace(csInstructions) + csAccessPrefix + (isShadows ? "new " : "") + declarationType + " " + csInstructions.TrimStart();
				}
				else
				{
					csInstructions = StringTools.ReplaceText(csInstructions, vbAccessPrefix, csAccessPrefix + (isShadows ? "new " : "") + declarationType + " ", false, false, true);
				}
				// The first pass records the field with its type, modifiers and WithEvents flag.
				if (recordSymbols)
				{
					SymbolTable.Current.AddField(fieldName, typeName, csAccessModifier, csType, typeArguments, arrayBrackets, withEvents, isShared, accessModifier == VbKeywords.Protected, false, false, false, isReadOnly);
				}
				else
				{
					// On the pass that does not record symbols, an existing entry with a
					// non-default kind is updated.
					if (SymbolTable.Current.TryGetField(fieldName, out string existingFieldType, out FieldKind fieldKind) && fieldKind != default(FieldKind))
					{
						SymbolTable.Current.UpdateField(fieldName, fieldKind);
					}
				}
				// A deferred array initializer goes after the rest of the declaration.
				if (hasDeferredInitializer)
				{
					csInstructions = csInstructions + deferredInitializer;
				}
				// The dynamic check runs only on the pass that does not record symbols, and only
				// for fields that are not arrays.
				if (!recordSymbols && arrayBrackets.Length == 0)
				{
					bool madeDynamic = false;
					// An object field assigned from CreateObject becomes dynamic at once.
					// Otherwise its uses are looked for up to the end of the structure, module or
					// class that contains it.
					if (csType == "object" && csLines != null)
					{
						if (StringTools.IndexOfText(csInstructions, "CreateObject", 0, false, false) > -1)
						{
							csInstructions = StringTools.ReplaceWord(csInstructions, "object", "dynamic", false, true);
							madeDynamic = true;
						}
						else
						{
							int typeEndIndex;
							if (isStructure)
							{
								typeEndIndex = LineSearch.FindStructureEnd(csLines, index);
							}
							else if (isModule)
							{
								typeEndIndex = LineSearch.FindModuleEnd(csLines, index);
							}
							else
							{
								typeEndIndex = LineSearch.FindClassEnd(csLines, index);
							}
							// When the end of the type cannot be found, the search runs to the
							// last line.
							if (typeEndIndex == -1)
							{
								typeEndIndex = csLines.Count - 1;
							}
							if (typeEndIndex > -1)
							{
								List<string> usageLines = new List<string>();
								// Only lines containing "fieldName." can be member accesses on the
								// field. The first late-bound one makes the field dynamic.
								LineSearch.CollectLinesContaining(csLines, fieldName + ".", index + 1, typeEndIndex, false, false, usageLines);
								foreach (string usageLine in usageLines)
								{
									if (DeclarationHelper.IsLateBoundUse(usageLine, fieldName))
									{
										csInstructions = StringTools.ReplaceWord(csInstructions, "object", "dynamic", false, true);
										madeDynamic = true;
										break;
									}
								}
							}
						}
					}
					if (madeDynamic && ProjectContext.Instance.IsProjectConversion)
					{
						ProjectContext.Instance.SetRequiresCSharpReference(true);
					}
				}
			}
		}
		finally
		{
			// The placeholder goes back to the converted tuple element list in parentheses,
			// however the method exits.
			if (isTuple)
			{
				csInstructions = StringTools.ReplaceWord(csInstructions, "DorbevoTuplePlaceholder", "(" + tupleElements + ")", true, true);
			}
		}
	}

	/// <summary>
	/// Converts the initializer part of a local or field declaration and reports the outcome
	/// through ref parameters. For initializers that end in a brace it does three things. It
	/// records member types of anonymous "New With {...}" objects. It marks array initializers and
	/// may move "= New T() {...}" into deferredInitializer. It strips "New Object()" when there is
	/// no As clause. "From {...}" collection initializers are left alone. A '(' before the '='
	/// marks a sized array declaration, whose value is deferred. Whatever initializer remains sets
	/// vbType from the As clause or by inference, and string and array values are converted.
	/// </summary>
	private static void ConvertInitializer(ref string csInstructions, bool isField, string variableName, LineConverter.ConversionState context, bool isConst, ref bool hasInitializer, ref int equalsIndex, ref bool isArrayInitializer, ref bool isArray, ref bool hasDeferredInitializer, ref string deferredInitializer, ref string arrayBrackets, ref int asIndex, ref int typeStart, ref string vbType, ref string inferredType, ref string inferredTypeArguments, ref string inferredArrayBrackets, ref string typeArguments)
	{
		// Set only for "New With {...}". Such a declaration without an As clause gets the type
		// var.
		bool isAnonymousType = false;
		// A declaration ending in '}' holds an array, collection, anonymous-type or object
		// initializer.
		if (StringFunctions.EndsWith(csInstructions, '}'))
		{
			int openBraceIndex = Brackets.IndexOfOpeningBracket(csInstructions, csInstructions.Length - 1);
			if (openBraceIndex > -1)
			{
				string beforeBrace = Expressions.GetExpressionOnLeft(csInstructions, openBraceIndex, ExpressionOptions.None).Trim();
				// "From {...}" is a collection initializer and is converted elsewhere.
				if (!StringTools.EndsWithAt(beforeBrace, -1, "From", false, false, false))
				{
					// Braces after With belong to an object or anonymous-type initializer, not to
					// an array.
					if (StringTools.EndsWithAt(beforeBrace, -1, VbKeywords.With, false, false, true))
					{
						if (StringTools.StartsWithAt(csInstructions, equalsIndex + 1, "new", true, false, true))
						{
							isAnonymousType = true;
							string creation = csInstructions.Substring(equalsIndex + 1);
							// Spaces are removed on both sides, so "New With {" matches however it
							// is spaced.
							if (StringTools.StartsWithAt(StringFunctions.RemoveSpaces(creation), 0, StringFunctions.RemoveSpaces("new With{"), false, false, true))
							{
								openBraceIndex = creation.IndexOf('{');
								int closeBraceIndex = Brackets.IndexOfClosingBracket(creation, openBraceIndex);
								if (closeBraceIndex > -1)
								{
									string members = Brackets.GetInnerText(creation, openBraceIndex, closeBraceIndex);
									if (members.Length > 0)
									{
										// Each member "Key? .Name = value" whose type can be
										// inferred is recorded as "variable.Name". Later code can
										// then resolve member accesses on the anonymous object.
										foreach (string member in StringTools.Split(members, ',', false))
										{
											int memberEqualsIndex = member.IndexOf('=');
											if (memberEqualsIndex > -1)
											{
												string memberTarget = member.Substring(0, memberEqualsIndex).Trim();
												int dotIndex = memberTarget.LastIndexOf('.');
												if (dotIndex > -1)
												{
													string memberName = memberTarget.Substring(dotIndex + 1);
													string memberValue = member.Substring(memberEqualsIndex + 1).Trim();
													if (memberName.Length > 0 && memberValue.Length > 0 && TypeInference.TryInferType(memberValue, out string memberType, out string memberTypeArguments, out string memberArrayBrackets, false, false))
													{
														SymbolTable.Current.AddVariable(variableName + "." + memberName, context.Method.Level, memberType, memberTypeArguments, memberArrayBrackets, false, false, false, false, false);
													}
												}
											}
										}
									}
								}
							}
						}
					}
					else
					{
						// Any other brace initializer is an array initializer.
						isArrayInitializer = true;
						isArray = true;
						// This detects an array creation that starts right at the declaration's
						// '=', as in "= New T() {...}".
						int newIndex = StringTools.IndexOfText(csInstructions, "= new", 0, false, true);
						if (newIndex > 0 && newIndex == equalsIndex)
						{
							// Without an As clause, "New Object()" is removed so that only the
							// brace list is left. RemoveExtraSpaces tidies the gap.
							if (asIndex == -1 && StringTools.StartsWithAt(csInstructions, newIndex, "= new Object()", false, false, true))
							{
								int newKeywordIndex = StringTools.IndexOfWord(csInstructions, "new", newIndex, true);
								int closeParenIndex = csInstructions.LastIndexOf(')', openBraceIndex);
								csInstructions = csInstructions.Remove(newKeywordIndex, 1 + closeParenIndex - newKeywordIndex);
								StringTools.RemoveExtraSpaces(ref csInstructions);
							}
							else
							{
								// Other array creations are moved aside as deferredInitializer and
								// the declaration loses its initializer. The caller's
								// no-initializer path then works out the array type.
								hasDeferredInitializer = true;
								deferredInitializer = " " + csInstructions.Substring(newIndex);
								csInstructions = csInstructions.Substring(0, newIndex).TrimEnd(' ');
								hasInitializer = false;
							}
						}
						else
						{
							// For "a() = {...}" the array brackets are taken from the name. The
							// rank, one plus the number of commas, lets
							// Expressions.AdjustArrayInitializer shape the braces. For example
							// "(,)" gives rank 2.
							StatementHelper.ExtractArrayBrackets(ref csInstructions, out arrayBrackets, "");
							int rank = 1 + StringTools.CountOf(arrayBrackets, ',');
							Expressions.AdjustArrayInitializer(ref csInstructions, rank);
						}
					}
				}
			}
		}
		else if (csInstructions.IndexOf(')') > -1)
		{
			// ")=" is spaced as ") =", so one search finds both spellings.
			csInstructions = StringTools.ReplaceText(csInstructions, ")=", ") =", false, false, true);
			int parenEqualsIndex = StringTools.IndexOfText(csInstructions, ") =", 0, false, true);
			// ") As" in the declaration, or ") =" before the main '=', marks an array declared
			// with bounds. Its whole value is deferred, and hasInitializer becomes false.
			if (StringTools.IndexOfText(csInstructions, ") As", 0, false, true) > 0 || parenEqualsIndex > 0 && parenEqualsIndex < equalsIndex)
			{
				isArray = true;
				equalsIndex = csInstructions.IndexOf('=');
				hasDeferredInitializer = true;
				deferredInitializer = " " + csInstructions.Substring(equalsIndex);
				csInstructions = csInstructions.Substring(0, equalsIndex).TrimEnd(' ');
				hasInitializer = false;
			}
		}
		// From here on, the initializer is still part of the line.
		if (hasInitializer)
		{
			asIndex = StringTools.IndexOfText(csInstructions, " As ", 0, false, true);
			if (equalsIndex > -1 && asIndex > equalsIndex)
			{
				asIndex = -1;
			}
			if (asIndex > 0)
			{
				typeStart = asIndex + " As ".Length;
				equalsIndex = csInstructions.IndexOf('=');
				// The declared type is the text between As and '='.
				vbType = csInstructions.Substring(typeStart, equalsIndex - typeStart).Trim();
				// A local declared As Object may become var when UseVarForObjectLocals is set, or
				// the inferred concrete type when InferObjectLocalTypes is set. The first option
				// is checked first and wins.
				if (!isField && (Options.Conversion.InferObjectLocalTypes || Options.Conversion.UseVarForObjectLocals) && TypeInference.GetTypeKind(vbType) == PrimitiveType.Object)
				{
					if (Options.Conversion.UseVarForObjectLocals)
					{
						csInstructions = StringFunctions.ReplaceAt(csInstructions, typeStart, vbType.Length, "var");
						equalsIndex = csInstructions.IndexOf('=');
						vbType = "var";
						TypeConverter.InferType(csInstructions, equalsIndex, out inferredType, out inferredTypeArguments, out inferredArrayBrackets);
					}
					else if (Options.Conversion.InferObjectLocalTypes && TypeInference.TryInferType(csInstructions.Substring(equalsIndex + 1).Trim(), out string declaredTypeName, out string declaredTypeArguments, out string declaredArrayBrackets, false, false))
					{
						// Inferred type arguments may be in Visual Basic "(Of ...)" form or
						// already in angle-bracket form. Both are normalized.
						if (declaredTypeArguments.Length > 0)
						{
							if (StringFunctions.StartsWith(declaredTypeArguments, "(Of "))
							{
								typeArguments = TypeArguments.Convert(declaredTypeArguments);
							}
							else if (StringFunctions.StartsWith(declaredTypeArguments, '<'))
							{
								typeArguments = declaredTypeArguments;
							}
							NormalizeTypeArguments(ref typeArguments);
						}
						// The Object in the declaration is replaced by the inferred type. The '='
						// position is found again because the length has changed.
						csInstructions = StringFunctions.ReplaceAt(csInstructions, typeStart, vbType.Length, declaredTypeName);
						equalsIndex = csInstructions.IndexOf('=');
						vbType = declaredTypeName;
						arrayBrackets = declaredArrayBrackets;
					}
				}
			}
			else if (isAnonymousType)
			{
				vbType = "var";
			}
			else
			{
				// With no As clause the type is Object. A Const takes the type inferred from its
				// value, while a field keeps Object.
				vbType = "Object";
				equalsIndex = csInstructions.IndexOf('=');
				if (equalsIndex > -1)
				{
					if (isConst)
					{
						string constantType = DeclarationParser.InferConstantType(csInstructions, equalsIndex);
						if (constantType.Length > 0)
						{
							vbType = constantType;
						}
					}
					else if (!isField)
					{
						// For a local, Option Infer is checked first, then UseVarForObjectLocals
						// (both give var with an inferred type), then InferObjectLocalTypes.
						arrayBrackets = "";
						if (OptionInfer.IsOn)
						{
							vbType = "var";
							TypeConverter.InferType(csInstructions, equalsIndex, out inferredType, out inferredTypeArguments, out inferredArrayBrackets);
						}
						else if (Options.Conversion.UseVarForObjectLocals)
						{
							vbType = "var";
							TypeConverter.InferType(csInstructions, equalsIndex, out inferredType, out inferredTypeArguments, out inferredArrayBrackets);
						}
						else if (Options.Conversion.InferObjectLocalTypes && TypeInference.TryInferType(csInstructions.Substring(equalsIndex + 1).Trim(), out string valueTypeName, out string valueTypeArguments, out string valueArrayBrackets, false, false))
						{
							if (valueTypeArguments.Length > 0)
							{
								if (StringFunctions.StartsWith(valueTypeArguments, "(Of "))
								{
									typeArguments = TypeArguments.Convert(valueTypeArguments);
								}
								else if (StringFunctions.StartsWith(valueTypeArguments, '<'))
								{
									typeArguments = valueTypeArguments;
								}
								NormalizeTypeArguments(ref typeArguments);
							}
							vbType = valueTypeName;
							arrayBrackets = valueArrayBrackets;
						}
						// A brace list right after '=' gets "new[...]" with the right rank
						// inserted before it.
						InsertArrayCreation(ref csInstructions, equalsIndex + 1);
					}
				}
			}
			// The value is taken after the rewrites above, so it reflects the final position of
			// the '='.
			string value = csInstructions.Substring(equalsIndex + 1).Trim();
			if (hasInitializer)
			{
				// A string-typed value that is not an array initializer goes through
				// StatementHelper.ConvertStringExpression, and the line is rebuilt around it.
				if (TypeInference.GetTypeKind(vbType) == PrimitiveType.String && !isArrayInitializer && value.Length > 0)
				{
					StatementHelper.ConvertStringExpression(ref value);
					csInstructions = csInstructions.Substring(0, equalsIndex + 1) + " " + value;
				}
				// Array initializers that are not jagged (no "][" in the brackets) are rewritten
				// by ConvertCollectionInitializer with the C# element type.
				if (isArrayInitializer && StringFunctions.IndexOf(arrayBrackets, "][") == -1)
				{
					int openBrace = csInstructions.IndexOf('{');
					int closeBrace = Brackets.IndexOfClosingBracket(csInstructions, openBrace);
					StatementHelper.ConvertCollectionInitializer(ref csInstructions, TypeConverter.ConvertTypeName(vbType), InitializerKind.ArrayType, openBrace, ref closeBrace);
				}
			}
		}
	}

	/// <summary>
	/// Inserts "new[] " before brace lists that stand as array values in expressions. It skips
	/// braces nested in other braces or brackets, braces at the start of the line, empty lists, and
	/// object or collection initializers (after a creation, ']', From or With). It also skips a
	/// brace list assigned at the end of a line when a '[' comes before the assignment. If the
	/// target is double or float and a list element is an integer literal, it inserts "new double[]
	/// " or "new float[] ", because new[] would infer an int array.
	/// </summary>
	public static void ConvertArrayInitializers(ref string csInstructions, bool isAssignment)
	{
		if (csInstructions.IndexOf('{') == -1)
		{
			return;
		}
		int braceIndex = -1;
		// Each insertion moves braceIndex past the inserted text, so braceIndex points at the same
		// brace and the next search starts after it.
		while ((braceIndex = StringTools.IndexOfText(csInstructions, '{', braceIndex + 1)) > -1)
		{
			if (App.Aborted)
			{
				return;
			}
			int closeBraceIndex = Brackets.IndexOfClosingBracket(csInstructions, braceIndex);
			if (closeBraceIndex == -1)
			{
				return;
			}
			// Only outermost brace lists that have text before them are considered.
			if (!Brackets.IsInside(csInstructions, braceIndex, BracketKind.Curly) && !Brackets.IsInside(csInstructions, braceIndex, BracketKind.Square) && csInstructions.Substring(0, braceIndex).Trim().Length != 0)
			{
				string elements = Brackets.GetInnerText(csInstructions, braceIndex, closeBraceIndex);
				if (elements.Length != 0)
				{
					// The braces of an object or collection initializer ("new T() {A = 1}") are no array.
					bool followsCreation = StatementHelper.FollowsCreation(csInstructions, braceIndex);
					if (!followsCreation && (braceIndex <= 0 || StringTools.PreviousChar(csInstructions, braceIndex - 1) != ']' && !StringTools.EndsWithAt(csInstructions, braceIndex - 1, "From", true, false, false) && !StringTools.EndsWithAt(csInstructions, braceIndex - 1, VbKeywords.With, true, false, true)))
					{
						char charBefore = StringTools.PreviousChar(csInstructions, braceIndex - 1);
						// This covers an assignment that ends the line: "x = {...}".
						if (isAssignment && charBefore == '=' && closeBraceIndex + 1 == csInstructions.Length)
						{
							int assignmentIndex = csInstructions.LastIndexOf('=', braceIndex - 1);
							// The list is skipped when a '[' appears anywhere before the
							// assignment's '='.
							if (csInstructions.LastIndexOf('[', assignmentIndex - 1) > -1)
							{
								continue;
							}
						}
						// A parenthesis directly after the closing brace is passed to
						// StatementHelper.RemoveParentheses.
						if (closeBraceIndex + 1 < csInstructions.Length && StringTools.NextChar(csInstructions, closeBraceIndex + 1) == '(')
						{
							int parenIndex = csInstructions.IndexOf('(', closeBraceIndex + 1);
							StatementHelper.RemoveParentheses(ref csInstructions, parenIndex);
						}
						// For "target = {...}", the target's inferred type decides whether a typed
						// array creation is needed.
						if (charBefore == '=')
						{
							int targetEqualsIndex = csInstructions.LastIndexOf('=', braceIndex - 1);
							string target = Expressions.GetExpressionOnLeft(csInstructions, targetEqualsIndex, ExpressionOptions.None);
							if (target.Length > 0)
							{
								PrimitiveType targetKind = TypeInference.InferTypeKind(target);
								// For example, "d = {1, 2}" with d a Double array becomes "d = new
								// double[] {1, 2}", so the elements are not inferred as int.
								if (targetKind == PrimitiveType.Double || targetKind == PrimitiveType.Float)
								{
									bool hasIntegerLiteral = false;
									foreach (string element in StringTools.Split(elements, ',', false))
									{
										if (NumericLiterals.IsIntegerLiteral(element))
										{
											hasIntegerLiteral = true;
											break;
										}
									}
									if (hasIntegerLiteral)
									{
										string typedCreation = "new " + TypeInference.TypeKindName(targetKind) + "[] ";
										csInstructions = csInstructions.Insert(braceIndex, typedCreation);
										braceIndex += typedCreation.Length;
										continue;
									}
								}
							}
						}
						// Any other array brace list gets an implicitly typed array creation.
						csInstructions = csInstructions.Insert(braceIndex, "new[] ");
						braceIndex += "new[] ".Length;
					}
				}
			}
		}
	}

	/// <summary>
	/// Rewrites "New List&lt;T&gt;() From {{a}, {b}}", where each element sits in its own braces,
	/// as explicit Add calls inserted into csLines. For a field (fieldName given), the creation
	/// becomes a call to fieldName + "Initializer", and a private shared function that builds and
	/// returns the list is inserted after the line in Visual Basic form. For a local, the line
	/// becomes a temporary list declaration, followed by one Add line per element and then the
	/// original line with the temporary in place of the creation. The index is moved past every
	/// inserted line.
	/// </summary>
	public static void ConvertListCollectionInitializers(ref string csInstructions, List<string> csLines, ref int index, bool isClassLevel, string fieldName)
	{
		if (csInstructions.IndexOf('{') == -1)
		{
			return;
		}
		int fromIndex = -1;
		// Each found From is removed, so a repeated search from fromIndex + 1 moves forward
		// through the line.
		while ((fromIndex = StringTools.IndexOfWord(csInstructions, "From", fromIndex + 1, false)) > -1)
		{
			if (App.Aborted)
			{
				return;
			}
			// Only a From followed by a brace is a collection initializer.
			if (StringTools.NextChar(csInstructions, fromIndex + "From".Length) == '{')
			{
				// The space after From is removed before the keyword, so the brace ends up
				// directly at fromIndex.
				if (fromIndex + "From".Length < csInstructions.Length && csInstructions[fromIndex + "From".Length] == ' ')
				{
					csInstructions = csInstructions.Remove(fromIndex + "From".Length, 1);
				}
				// From is removed in every case. The rewrite below applies only to generic List
				// creations with nested braces.
				csInstructions = csInstructions.Remove(fromIndex, "From".Length);
				// The text before From must end in a generic type, either "...>" or "...>()" once
				// spaces are removed.
				if (StringTools.PreviousChar(csInstructions, fromIndex - 1) == '>' || StringFunctions.EndsWith(StringFunctions.RemoveSpaces(csInstructions.Substring(0, fromIndex)), ">()"))
				{
					int closeAngleIndex = csInstructions.LastIndexOf('>', fromIndex);
					int openAngleIndex = Brackets.IndexOfOpeningAngleBracket(csInstructions, closeAngleIndex);
					if (openAngleIndex > -1)
					{
						// Only List, written plainly or with its full namespace, is handled.
						if (StringTools.EndsWithAt(csInstructions, openAngleIndex - 1, "new List", true, true, true) || StringTools.EndsWithAt(csInstructions, openAngleIndex - 1, "new System.Collections.Generic.List", true, true, true))
						{
							int openBraceIndex = csInstructions.IndexOf('{', fromIndex);
							// Only lists whose first element is itself wrapped in braces are
							// rewritten.
							if (StringTools.NextChar(csInstructions, openBraceIndex + 1) == '{')
							{
								string elementList = Brackets.GetInnerText(csInstructions, openBraceIndex);
								List<string> elements = new List<string>();
								if (elementList.Length > 0)
								{
									string[] items = StringTools.Split(elementList, ',', false);
									for (int i = 0; i < items.Length; i++)
									{
										// Each item's outer braces are removed. Example: "{{1},
										// {2}}" gives the elements 1 and 2.
										elements.Add(Brackets.GetInnerText(items[i].Trim(), 0));
									}
								}
								int closeBraceIndex = Brackets.IndexOfClosingBracket(csInstructions, openBraceIndex);
								if (closeBraceIndex > -1)
								{
									string leadingWhiteSpace = StringTools.GetLeadingWhiteSpace(csInstructions);
									// At class level the inserted lines lose one indent step.
									string lineIndent = leadingWhiteSpace;
									if (isClassLevel)
									{
										lineIndent = StringTools.ReplaceText(lineIndent, ConversionConstants.Indent, "", false, false, true);
									}
									// The replaced span runs from "new" through the closing brace
									// of the list.
									int newIndex = StringFunctions.LastIndexOf(csInstructions, "new", openAngleIndex);
									string elementType = Brackets.GetInnerText(csInstructions, openAngleIndex);
									string tempVariable = ConversionConstants.TempVariableName;
									if (fieldName.Length > 0)
									{
										string initializerMethod = fieldName + "Initializer";
										// For a field, the creation is replaced by a call to the
										// generated initializer function. Its Visual Basic lines
										// follow the current line.
										csInstructions = StringFunctions.ReplaceAt(csInstructions, newIndex, 1 + closeBraceIndex - newIndex, initializerMethod);
										index = index + 1;
										csLines.Insert(index, lineIndent + VbKeywords.Private + " Shared " + VbKeywords.FunctionDeclaration + " " + initializerMethod + "() As List(Of " + elementType + ")");
										index = index + 1;
										csLines.Insert(index, lineIndent + ConversionConstants.Indent + VbKeywords.InnerBlockStart);
										index = index + 1;
										csLines.Insert(index, lineIndent + ConversionConstants.Indent + ConversionConstants.Indent + VbKeywords.Dim + " " + tempVariable + " As List(Of " + elementType + ") = new List(Of " + elementType + ")()");
										foreach (string element in elements)
										{
											index = index + 1;
											csLines.Insert(index, lineIndent + ConversionConstants.Indent + ConversionConstants.Indent + tempVariable + ".Add(" + element + ")");
										}
										index = index + 1;
										csLines.Insert(index, lineIndent + ConversionConstants.Indent + ConversionConstants.Indent + "return " + tempVariable);
										index = index + 1;
										csLines.Insert(index, lineIndent + ConversionConstants.Indent + VbKeywords.InnerBlockEnd);
										index = index + 1;
										csLines.Insert(index, lineIndent + VbKeywords.EndFunction);
									}
									else
									{
										// For a local, the Add lines come first, then the original
										// statement with the temporary variable. The current line
										// becomes the declaration of that temporary, so it comes
										// before them.
										foreach (string element in elements)
										{
											index = index + 1;
											csLines.Insert(index, lineIndent + tempVariable + ".Add(" + element + ")");
										}
										string originalLine = csInstructions;
										originalLine = StringFunctions.ReplaceAt(originalLine, newIndex, 1 + closeBraceIndex - newIndex, tempVariable);
										originalLine = lineIndent + originalLine.TrimStart();
										index = index + 1;
										csLines.Insert(index, originalLine);
										csInstructions = leadingWhiteSpace + "List<" + elementType + "> " + tempVariable + " = new List<" + elementType + ">();";
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts Visual Basic object and anonymous-type initializers "With {.A = 1, Key .B = .A +
	/// 1}" into C# brace lists. The With, leading dots and Key markers are removed. A later member
	/// value that refers to an earlier member gets that member's value text in its place, because
	/// C# initializers cannot read members they are setting. When an anonymous type has members
	/// without Key, a notification reports that all members become immutable in C#.
	/// </summary>
	public static void ConvertObjectInitializers(ref string csInstructions)
	{
		if (csInstructions.IndexOf('{') == -1)
		{
			return;
		}
		int withIndex = -1;
		while ((withIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.With, withIndex + 1, true)) > -1)
		{
			if (App.Aborted)
			{
				return;
			}
			// Only a With followed by a brace is an initializer.
			if (StringTools.NextChar(csInstructions, withIndex + VbKeywords.With.Length) == '{')
			{
				if (withIndex + VbKeywords.With.Length < csInstructions.Length && csInstructions[withIndex + VbKeywords.With.Length] == ' ')
				{
					csInstructions = csInstructions.Remove(withIndex + VbKeywords.With.Length, 1);
				}
				bool isAnonymousType;
				// "new With {" with no type name between them is an anonymous type.
				if (Identifiers.GetIdentifierOnLeft(csInstructions, withIndex - 1) == "new")
				{
					isAnonymousType = true;
				}
				else
				{
					isAnonymousType = false;
				}
				int openBraceIndex = csInstructions.IndexOf('{', withIndex);
				int closeBraceIndex = Brackets.IndexOfClosingBracket(csInstructions, openBraceIndex);
				if (closeBraceIndex > -1)
				{
					string memberList = Brackets.GetInnerText(csInstructions, openBraceIndex, closeBraceIndex);
					if (memberList.Length > 0)
					{
						// Maps each member name assigned so far to its value text, for the
						// substitution below.
						Dictionary<string, string> assignedMembers = new Dictionary<string, string>();
						string convertedList = "";
						// A member without Key is mutable in Visual Basic but not in a C#
						// anonymous type.
						bool hasMutableMember = false;
						string[] members = StringTools.Split(memberList, ',', false);
						for (int i = 0; i < members.Length; i++)
						{
							members[i] = members[i].Trim();
							bool isKey;
							// The Key marker is removed, and the member's immutability is
							// remembered.
							if (StringFunctions.StartsWith(members[i], "Key "))
							{
								members[i] = members[i].Substring("Key ".Length);
								isKey = true;
							}
							else
							{
								isKey = false;
							}
							// Members starting with '.' are assignments. Other entries are copied
							// as they are.
							if (StringFunctions.StartsWith(members[i], '.'))
							{
								members[i] = members[i].TrimStart('.', ' ');
								if (!isKey)
								{
									hasMutableMember = true;
								}
								int equalsIndex = members[i].IndexOf('=');
								if (equalsIndex > -1)
								{
									string memberName = members[i].Substring(0, equalsIndex).Trim();
									string memberValue = members[i].Substring(equalsIndex + 1).Trim();
									// Each ".Earlier" reference in the value is replaced by that
									// member's value. Example: ".B = .A + 1" after ".A = 1" gives
									// "B = 1 + 1".
									foreach (string previousMember in assignedMembers.Keys)
									{
										int referenceIndex = -1;
										while ((referenceIndex = StringTools.IndexOfText(memberValue, "." + previousMember, referenceIndex + 1, false, true)) > -1)
										{
											if (App.Aborted)
											{
												return;
											}
											// References inside nested braces belong to inner
											// initializers and stay.
											if (!Brackets.IsInside(memberValue, referenceIndex, BracketKind.Curly))
											{
												// A reference preceded by an identifier character or
												// ')' is a member access on something else, such as
												// x.A, and is not a reference to the member.
												if (referenceIndex == 0 || !Identifiers.IsIdentifierChar(memberValue[referenceIndex - 1]) && memberValue[referenceIndex - 1] != ')')
												{
													memberValue = StringFunctions.ReplaceAt(memberValue, referenceIndex, ("." + previousMember).Length, assignedMembers[previousMember]);
													// The search jumps past the inserted value so that
													// the value itself is not searched again.
													referenceIndex += assignedMembers[previousMember].Length;
												}
											}
										}
									}
									members[i] = memberName + " = " + memberValue;
									assignedMembers.Add(memberName, memberValue);
								}
							}
							if (i > 0)
							{
								convertedList += ", ";
							}
							convertedList += members[i];
						}
						if (hasMutableMember && isAnonymousType)
						{
							NotificationHelper.ReportNotification(ConversionNotificationKey.EveryFieldInCSharpAnonymousTypeInitializerIsImmutable);
						}
						// Only the text inside the braces is replaced. The braces themselves stay.
						csInstructions = StringFunctions.ReplaceAt(csInstructions, openBraceIndex + 1, closeBraceIndex - openBraceIndex - 1, convertedList);
					}
				}
				// With is removed last. It comes before the braces, so the brace positions used
				// above were not affected.
				csInstructions = csInstructions.Remove(withIndex, VbKeywords.With.Length);
			}
		}
	}

	public static void ConvertPreprocessorDirectives(ref string csLine)
	{
		// Expressions.NormalizeDirective prepares the line before any keyword test.
		csLine = Expressions.NormalizeDirective(csLine);
		if (StringTools.StartsWithAt(csLine, 0, "#Disable", true, false, false) || StringTools.StartsWithAt(csLine, 0, "#Enable", true, false, false))
		{
			if (StringTools.StartsWithAt(csLine, 0, "#Disable Warning", true, false, false) || StringTools.StartsWithAt(csLine, 0, "#Enable Warning", true, false, false))
			{
				int warningListStart = StringFunctions.IndexOf(csLine, "Warning") + "Warning".Length;
				if (warningListStart < csLine.Length)
				{
					string warningList = csLine.Substring(warningListStart).Trim();
					string[] warnings = StringTools.Split(warningList, ',', false);
					string convertedWarnings = "";
					for (int i = 0; i < warnings.Length; i++)
					{
						if (i > 0)
						{
							convertedWarnings += ", ";
						}
						string warning = warnings[i].Trim();
						if (warning.Length > 0)
						{
							// A quoted warning code loses its quotes before the BC prefix is
							// checked.
							if (StringFunctions.StartsWith(warning, '"') && StringFunctions.EndsWith(warning, '"'))
							{
								warning = warning.Substring(1, warning.Length - 2).Trim();
							}
							// A BC prefix is removed, so only the number remains.
							if (StringFunctions.StartsWith(warning, "BC"))
							{
								convertedWarnings += warning.Substring("BC".Length);
							}
							else
							{
								convertedWarnings += warning;
							}
						}
						else
						{
							convertedWarnings += warning;
						}
					}
					// The list is found again from its start offset and replaced only there.
					int warningListIndex = StringFunctions.IndexOf(csLine, warningList, warningListStart);
					csLine = StringFunctions.ReplaceAt(csLine, warningListIndex, warningList.Length, convertedWarnings);
				}
			}
			csLine = StringTools.ReplaceText(csLine, "#Disable Warning", "#pragma warning disable", false, false, false);
			csLine = StringTools.ReplaceText(csLine, "#Enable Warning", "#pragma warning restore", false, false, false);
			return;
		}
		// "#Else If" is normalized to "#ElseIf" first, so it takes the #elif branch and not the
		// #Else replacement.
		csLine = StringTools.ReplaceText(csLine, "#Else If", "#ElseIf", false, false, false);
		if (StringTools.StartsWithAt(csLine, 0, "#IF", true, true, false))
		{
			csLine = StringTools.ReplaceText(csLine, "#If", "#if", false, false, false);
			// A trailing Then is removed. The search starts from the end of the line.
			int thenIndex = StringTools.LastIndexOfText(csLine, " " + VbKeywords.Then, -1, true);
			if (thenIndex > 0)
			{
				csLine = csLine.Remove(thenIndex, (" " + VbKeywords.Then).Length);
			}
			StatementHelper.RemoveInvalidChars(ref csLine);
			StatementHelper.RemoveErrorVars(ref csLine);
			// A condition that compares values, other than the _MyType case, cannot be expressed
			// in C#. The notification is raised and the method returns.
			if (!csLine.Contains("_MyType") && (csLine.Contains("<>") || csLine.IndexOf('=') > -1))
			{
				NotificationHelper.ReportNotification(ConversionNotificationKey.CSharpCompilerConstantsCannotBeSetToExplicitValues);
				return;
			}
		}
		else if (StringTools.StartsWithAt(csLine, 0, "#ELSEIF", true, true, false))
		{
			// #ElseIf goes through the same clean-up and value check as #If.
			csLine = StringTools.ReplaceText(csLine, "#ElseIf", "#elif", false, false, false);
			int thenIndex = StringTools.LastIndexOfText(csLine, " " + VbKeywords.Then, -1, true);
			if (thenIndex > 0)
			{
				csLine = csLine.Remove(thenIndex, (" " + VbKeywords.Then).Length);
			}
			StatementHelper.RemoveInvalidChars(ref csLine);
			StatementHelper.RemoveErrorVars(ref csLine);
			if (!csLine.Contains("_MyType") && (csLine.Contains("<>") || csLine.Contains("=")))
			{
				NotificationHelper.ReportNotification(ConversionNotificationKey.CSharpCompilerConstantsCannotBeSetToExplicitValues);
				return;
			}
		}
		else
		{
			if (StringTools.IndexOfText(csLine, "#Const", 0, false, false) > -1)
			{
				string trimmedLine = csLine.TrimEnd();
				// Both spaced and unspaced spellings of TRUE, with or without quotes, define the
				// symbol.
				if (StringTools.EndsWithAt(trimmedLine, -1, "= TRUE", false, true, false) || StringTools.EndsWithAt(trimmedLine, -1, "=TRUE", false, true, false) || StringTools.EndsWithAt(trimmedLine, -1, "= \"TRUE\"", false, true, false) || StringTools.EndsWithAt(trimmedLine, -1, "=\"TRUE\"", false, true, false))
				{
					StatementHelper.RemoveConstValue(ref csLine);
					csLine = StringTools.ReplaceText(csLine, "#Const", "#define", false, false, false);
					return;
				}
				// FALSE or Nothing undefines the symbol.
				if (StringTools.EndsWithAt(trimmedLine, -1, "= FALSE", false, true, false) || StringTools.EndsWithAt(trimmedLine, -1, "=FALSE", false, true, false) || StringTools.EndsWithAt(trimmedLine, -1, "= \"FALSE\"", false, true, false) || StringTools.EndsWithAt(trimmedLine, -1, "=\"FALSE\"", false, true, false))
				{
					StatementHelper.RemoveConstValue(ref csLine);
					csLine = StringTools.ReplaceText(csLine, "#Const", "#undef", false, false, false);
					return;
				}
				if (StringTools.EndsWithAt(trimmedLine, -1, "= Nothing", false, true, true))
				{
					StatementHelper.RemoveConstValue(ref csLine);
					csLine = StringTools.ReplaceText(csLine, "#Const", "#undef", false, false, false);
					return;
				}
				// Any other value still defines the symbol, and the notification reports that the
				// value itself is lost.
				StatementHelper.RemoveConstValue(ref csLine);
				csLine = StringTools.ReplaceText(csLine, "#Const", "#define", false, false, false);
				NotificationHelper.ReportNotification(ConversionNotificationKey.CSharpCompilerConstantsCannotBeSetToExplicitValues);
				return;
			}
			// Only lines that reached this branch get these replacements, so #ElseIf lines are
			// never affected by the #Else one.
			csLine = StringTools.ReplaceText(csLine, "#Else", "#else", false, false, false);
			csLine = StringTools.ReplaceText(csLine, "#End If", "#endif", false, false, false);
			csLine = StringTools.ReplaceText(csLine, "#EndIf", "#endif", false, false, false);
			// #Region lines also lose their quotes, so the region name stays as plain text.
			if (StringTools.IndexOfText(csLine, "#Region", 0, false, false) > -1)
			{
				csLine = StringTools.ReplaceText(csLine, "#Region", "#region", false, false, false);
				csLine = StringTools.ReplaceText(csLine, "\"", "", true, false, false);
			}
			csLine = StringTools.ReplaceText(csLine, "#End Region", "#endregion", false, false, false);
		}
	}

	/// <summary>
	/// Converts "For Each x [As T] In collection" into "foreach (T x in collection)". The loop
	/// variable's type comes from its As clause, from a variable reused from the block's
	/// loop-variable list (reported through reusedVariable and reusedVariableFlag), from the symbol
	/// table, or from the inferred element type of the collection, and is var when none of these
	/// gives one. An If(..., {}) collection gets a typed empty array. A brace-list collection gets
	/// an array creation, and the loop body is passed to StatementHelper.MoveLoopBody.
	/// </summary>
	public static void ConvertForEachStatement(ref string csInstructions, LineConverter.ConversionState context, List<string> csLines, int index, StringBuilder additionalLines, out string reusedVariable, out bool reusedVariableFlag)
	{
		reusedVariable = "";
		reusedVariableFlag = false;
		// Positions are searched from the For Each keyword, so text before it is ignored.
		int forEachIndex = StringTools.IndexOfText(csInstructions, VbKeywords.ForEach + " ", 0, false, true);
		string loopVariable = Identifiers.GetIdentifierOnRight(csInstructions, forEachIndex + (VbKeywords.ForEach + " ").Length);
		string loopVariableType = "";
		string typeArguments = "";
		string arrayBrackets = "";
		int inIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.In, forEachIndex, true);
		// A dotted control variable, such as a member used as the loop variable, skips all the
		// typing.
		if (loopVariable.IndexOf('.') == -1)
		{
			int asIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.As, forEachIndex, true);
			string collection;
			// An As between For Each and In gives the loop variable its type.
			if (asIndex > forEachIndex && asIndex < inIndex)
			{
				// Converting the type arguments changes the text, so the In position is found
				// again.
				if (ConvertTypeArguments(ref csInstructions, out typeArguments, true, asIndex, inIndex))
				{
					inIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.In, forEachIndex, true);
				}
				loopVariableType = Identifiers.GetIdentifierOnRight(csInstructions, asIndex + VbKeywords.As.Length + 1);
				int typeIndex = StringTools.IndexOfText(csInstructions, loopVariableType, asIndex + VbKeywords.As.Length + 1, false, true);
				// Array parentheses after the type become C# rank brackets and are removed from
				// the text.
				if (StringTools.NextChar(csInstructions, typeIndex + loopVariableType.Length) == '(')
				{
					int openParenIndex = csInstructions.IndexOf('(', typeIndex + loopVariableType.Length);
					int closeParenIndex = Brackets.IndexOfClosingParenthesis(csInstructions, openParenIndex);
					if (closeParenIndex > -1)
					{
						arrayBrackets = Expressions.ConvertArrayRank(csInstructions.Substring(openParenIndex, 1 + closeParenIndex - openParenIndex));
						csInstructions = csInstructions.Remove(openParenIndex, 1 + closeParenIndex - openParenIndex);
					}
				}
				// asIndex - 1 is the space before As. The length 2 + As + type removes " As Type"
				// and the following space.
				csInstructions = csInstructions.Remove(asIndex - 1, 2 + VbKeywords.As.Length + loopVariableType.Length);
				loopVariableType = TypeConverter.ConvertTypeName(loopVariableType);
				inIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.In, forEachIndex, true);
				// The typed loop variable is recorded with the loop flag set.
				// StatementHelper.RegisterLoopVariable also records it with the lines of the loop.
				SymbolTable.Current.AddVariable(loopVariable, context.Method.Level, loopVariableType, typeArguments, arrayBrackets, true, false, false, false, false);
				StatementHelper.RegisterLoopVariable(csInstructions, csLines, index, loopVariable, loopVariableType, typeArguments, arrayBrackets);
			}
			else
			{
				// A variable without As may be a declared variable that the loop reuses. The first
				// matching block loop variable supplies its type.
				for (int i = 0; i < context.Block.LoopVariables.Count; i++)
				{
					if (context.Block.LoopVariables[i].Matches(loopVariable))
					{
						context.Block.LoopVariables[i].GetVariableType(out loopVariableType, out reusedVariableFlag, out typeArguments, out arrayBrackets);
						reusedVariable = loopVariable;
						// The reused variable is also recorded under the name with "WithinLoop"
						// appended.
						SymbolTable.Current.AddVariable(loopVariable + "WithinLoop", context.Method.Level, loopVariableType, typeArguments, arrayBrackets, true, false, false, false, false);
						break;
					}
				}
			}
			// "in" and In have the same length, so this takes the text after the keyword.
			collection = csInstructions.Substring(inIndex + "in".Length).Trim();
			// A collection written as If(x, {}) or If(c, a, {}) has its empty brace fallback
			// turned into a typed empty array. The type comes from the other operand.
			if (StringFunctions.StartsWith(collection, VbKeywords.If + "(") && StringFunctions.EndsWith(collection, ')'))
			{
				int openParenIndex = collection.IndexOf('(');
				string[] ifArguments = StringTools.Split(Brackets.GetInnerText(collection, openParenIndex, collection.Length - 1), ',', false);
				if (ifArguments.Length == 2)
				{
					string firstArgument = ifArguments[0].Trim();
					string fallback = ifArguments[1].Trim();
					if (fallback == "{}" && TypeInference.TryInferType(firstArgument, out string firstType, out string firstTypeArguments, out string firstArrayBrackets, false, false) && new ArrayInitializer(firstType, firstTypeArguments, firstArrayBrackets).Convert(ref fallback, false))
					{
						string convertedIf = VbKeywords.If + "(" + firstArgument + ", " + fallback + ")";
						csInstructions = StringTools.ReplaceWord(csInstructions, collection, convertedIf, false, true);
					}
				}
				else if (ifArguments.Length == 3)
				{
					string condition = ifArguments[0].Trim();
					string truePart = ifArguments[1].Trim();
					string falsePart = ifArguments[2].Trim();
					if (falsePart == "{}" && TypeInference.TryInferType(truePart, out string trueType, out string trueTypeArguments, out string trueArrayBrackets, false, false) && new ArrayInitializer(trueType, trueTypeArguments, trueArrayBrackets).Convert(ref falsePart, false))
					{
						string convertedIf = VbKeywords.If + "(" + condition + ", " + truePart + ", " + falsePart + ")";
						csInstructions = StringTools.ReplaceWord(csInstructions, collection, convertedIf, false, true);
					}
				}
			}
			// Without an explicit or reused type, the symbol table is consulted next. If that
			// fails too, the loop uses var.
			if (loopVariableType.Length == 0)
			{
				loopVariableType = SymbolTable.Current.GetVariableType(loopVariable);
				if (loopVariableType.Length == 0)
				{
					loopVariableType = "var";
					string elementType = "";
					string elementTypeArguments = "";
					string elementArrayBrackets = "";
					if (TypeInference.TryInferType(collection, out string collectionType, out string collectionTypeArguments, out string collectionArrayBrackets, false, false))
					{
						// An array collection yields its element type.
						if (collectionArrayBrackets.Length > 0)
						{
							elementType = collectionType;
							elementTypeArguments = collectionTypeArguments;
						}
						else if (collectionTypeArguments.Length > 0)
						{
							// A dictionary yields KeyValuePair with the dictionary's type
							// arguments.
							if (KnownTypes.IsDictionaryType(collectionType))
							{
								elementType = "KeyValuePair";
								elementTypeArguments = collectionTypeArguments;
							}
							else if (StringFunctions.StartsWith(collectionTypeArguments, '<') && StringFunctions.EndsWith(collectionTypeArguments, '>'))
							{
								// A generic collection with one type argument yields that
								// argument, as long as it is a plain identifier.
								if ((collectionTypeArguments.Length > 0 ? TypeArguments.Count(collectionTypeArguments) : 0) == 1)
								{
									Expressions.GetTypeName(TypeArguments.Unwrap(collectionTypeArguments), out string argumentType, out string argumentTypeArguments, out string argumentArrayBrackets);
									if (Identifiers.IsIdentifier(argumentType))
									{
										elementType = argumentType;
										elementTypeArguments = argumentTypeArguments;
										elementArrayBrackets = argumentArrayBrackets;
									}
								}
							}
						}
						else if (TypeInference.GetTypeKind(collectionType) == PrimitiveType.String)
						{
							// A string yields char.
							elementType = "char";
						}
						else
						{
							// For other collections, the type of "collection[0]" is tried. On
							// success this also replaces var as the declared loop type.
							if (TypeInference.TryInferType(collection + "[0]", out string indexedType, out string indexedTypeArguments, out string indexedArrayBrackets, false, false))
							{
								elementType = indexedType;
								elementTypeArguments = indexedTypeArguments;
								elementArrayBrackets = indexedArrayBrackets;
								loopVariableType = indexedType;
								typeArguments = indexedTypeArguments;
								arrayBrackets = indexedArrayBrackets;
							}
						}
					}
					// An inferred element type is recorded for the loop variable even when the
					// declaration keeps var.
					if (elementType.Length > 0)
					{
						SymbolTable.Current.AddVariable(loopVariable, context.Method.Level, elementType, elementTypeArguments, elementArrayBrackets, true, false, false, false, false);
					}
				}
			}
		}
		if (loopVariableType.Length > 0)
		{
			csInstructions = StringTools.ReplaceText(csInstructions, VbKeywords.ForEach + " ", "foreach (" + loopVariableType + typeArguments + arrayBrackets + " ", false, false, true);
		}
		else
		{
			csInstructions = StringTools.ReplaceText(csInstructions, VbKeywords.ForEach + " ", "foreach (", false, false, true);
		}
		csInstructions = StringTools.ReplaceText(csInstructions, " " + VbKeywords.In + " ", " in ", false, false, true);
		// The closing parenthesis of the header is added, and a brace list after "in" gets
		// "new[...]".
		csInstructions = csInstructions + ")";
		inIndex = StringTools.IndexOfWord(csInstructions, "in", forEachIndex, true);
		InsertArrayCreation(ref csInstructions, inIndex + VbKeywords.In.Length);
		// StatementHelper.MoveLoopBody is given the converted header, csLines, the current index,
		// the loop end and additionalLines.
		int loopEndIndex = LineSearch.FindLoopEnd(csLines, index);
		if (loopEndIndex > -1)
		{
			StatementHelper.MoveLoopBody(csInstructions, csLines, index, loopEndIndex, additionalLines);
		}
	}

	/// <summary>
	/// Converts a Declare statement into a DllImport attribute (returned in dllImportAttribute) and
	/// a "static extern" method. The words before the parameter list are read by fixed position,
	/// after a Public modifier has been added when there was none. Positions: modifier, Declare, an
	/// optional charset word, Function or Sub, the name, Lib, the library and an optional Alias
	/// with its entry point. Example: "Public Declare Function Beep Lib "kernel32" (...)" gives the
	/// name words[3] and the library words[5].
	/// </summary>
	public static void ConvertDeclareStatement(string accessModifier, ref string csInstructions, out string dllImportAttribute)
	{
		string leadingWhiteSpace = StringTools.GetLeadingWhiteSpace(csInstructions);
		// Public is added when no modifier is given, so the word positions below stay fixed.
		if (accessModifier.Length == 0)
		{
			accessModifier = VbKeywords.Public;
			csInstructions = leadingWhiteSpace + accessModifier + " " + csInstructions.TrimStart();
		}
		string declaration = csInstructions.Trim();
		string parameterList = "";
		int openParenIndex = declaration.IndexOf('(');
		int closeParenIndex = Brackets.IndexOfClosingBracket(declaration, openParenIndex);
		// When the parentheses are not directly adjacent, their contents become the parameter
		// list. ConvertParameterList then converts it without registering symbols.
		if (openParenIndex != closeParenIndex - 1)
		{
			parameterList = declaration.Substring(openParenIndex + 1, closeParenIndex - openParenIndex - 1);
		}
		string csParameterList = ConvertParameterList(parameterList, out bool hasOptional, out bool hasOptionalByRef, false, false, false, null, -1);
		string returnType;
		string returnTypeArguments = "";
		string returnArrayBrackets = "";
		int declareIndex = StringTools.IndexOfWord(declaration, "Declare", 0, true);
		// A Function has a return type. A Sub returns void.
		if (StringTools.IndexOfWord(declaration, VbKeywords.Function, declareIndex, true) > -1)
		{
			string vbReturnType;
			// A Function without an As clause after its parameters returns Object.
			if (closeParenIndex + 1 == declaration.Length)
			{
				vbReturnType = "Object";
			}
			else
			{
				string afterParameters = declaration.Substring(closeParenIndex + 1);
				int asIndex = StringTools.IndexOfText(afterParameters, " " + VbKeywords.As + " ", 0, false, true);
				vbReturnType = afterParameters.Substring(asIndex + (" " + VbKeywords.As + " ").Length).Trim();
			}
			Expressions.GetTypeName(vbReturnType, out string returnTypeName, out string vbReturnTypeArguments, out string vbReturnArrayBrackets);
			returnType = TypeConverter.ConvertTypeName(returnTypeName);
			returnTypeArguments = TypeArguments.Convert(vbReturnTypeArguments);
			returnArrayBrackets = Expressions.ConvertArrayRank(vbReturnArrayBrackets);
		}
		else
		{
			returnType = "void";
		}
		string csAccessModifier = DeclarationHelper.ConvertAccessModifier(accessModifier);
		// The words before the parameter list are split on spaces, so the library and alias must
		// not contain spaces.
		string[] words = StringTools.Split(declaration.Substring(0, openParenIndex), ' ', false);
		bool hasCharSet;
		string charSet;
		string exactSpelling;
		int aliasWordCount;
		// Without a charset word the attribute uses Ansi with ExactSpelling true, and the alias
		// sits one word earlier.
		if (words[2] == VbKeywords.Function || words[2] == VbKeywords.Sub)
		{
			hasCharSet = false;
			charSet = "Ansi";
			exactSpelling = "true";
			aliasWordCount = 8;
		}
		else
		{
			hasCharSet = true;
			aliasWordCount = 9;
			// Unicode and Ansi keep ExactSpelling true. Any other charset word, such as Auto,
			// gives CharSet.Auto with ExactSpelling false.
			switch (words[2].ToUpper())
			{
				case "UNICODE":
					charSet = "Unicode";
					exactSpelling = "true";
					break;
				case "ANSI":
					charSet = "Ansi";
					exactSpelling = "true";
					break;
				default:
					charSet = "Auto";
					exactSpelling = "false";
					break;
			}
		}
		string methodName;
		string libraryName;
		if (hasCharSet)
		{
			methodName = words[4];
			libraryName = words[6];
		}
		else
		{
			methodName = words[3];
			libraryName = words[5];
		}
		string aliasName = "";
		// When the line has enough words, the last expected word is the alias, with its quotes
		// removed. The library keeps its quotes because it becomes a string argument.
		if (words.Length >= aliasWordCount)
		{
			aliasName = words[aliasWordCount - 1];
			aliasName = aliasName.Replace("\"", "");
		}
		// EntryPoint names the alias when there is one and the method name otherwise. SetLastError
		// is always true.
		if (aliasName.Length == 0)
		{
			dllImportAttribute = leadingWhiteSpace + "[System.Runtime.InteropServices.DllImport(" + libraryName + ", EntryPoint=\"" + methodName + "\", ExactSpelling=" + exactSpelling + ", CharSet=System.Runtime.InteropServices.CharSet." + charSet + ", SetLastError=true)]";
		}
		else
		{
			dllImportAttribute = leadingWhiteSpace + "[System.Runtime.InteropServices.DllImport(" + libraryName + ", EntryPoint=\"" + aliasName + "\", ExactSpelling=" + exactSpelling + ", CharSet=System.Runtime.InteropServices.CharSet." + charSet + ", SetLastError=true)]";
		}
		// The declaration is rebuilt with the converted modifier, the return type with its type
		// arguments and array brackets, and the converted parameters.
		csInstructions = leadingWhiteSpace + csAccessModifier + " static extern " + returnType + returnTypeArguments + returnArrayBrackets + " " + methodName + "(" + csParameterList + ")";
	}

	/// <summary>
	/// Puts " new[]" or " new[,...]" before a brace list at position. The rank comes from the
	/// number of opening braces at the start, ignoring whitespace. Example: "= {{1, 2}, {3, 4}}"
	/// starts with two braces and gets " new[,]".
	/// </summary>
	private static void InsertArrayCreation(ref string csInstructions, int position)
	{
		if (StringTools.NextChar(csInstructions, position) == '{')
		{
			int braceCount = 0;
			// Counting stops at the first character that is not whitespace and not '{'.
			for (int i = position; i < csInstructions.Length; i++)
			{
				if (!char.IsWhiteSpace(csInstructions[i]))
				{
					if (csInstructions[i] != '{')
					{
						break;
					}
					braceCount++;
				}
			}
			// A rank of n is written with n - 1 commas.
			csInstructions = csInstructions.Insert(position, " new[" + StringTools.DupeString(braceCount - 1, ",") + "]");
		}
	}

	/// <summary>
	/// Rewrites each Nullable&lt;T&gt; as T? when Options.ConversionOptions.NullableShortSyntax is
	/// on.
	/// </summary>
	public static void ConvertNullableTypes(ref string csInstructions)
	{
		// Without '<' there is no generic form to rewrite.
		if (csInstructions.IndexOf('<') == -1 || !Options.ConversionOptions.NullableShortSyntax)
		{
			return;
		}
		int index = -1;
		// The replacement starts at the match position and no longer contains "Nullable<", so
		// searching from index + 1 moves on.
		while ((index = StringTools.IndexOfText(csInstructions, "Nullable<", index + 1, false, false)) > -1)
		{
			if (App.Aborted)
			{
				return;
			}
			int openAngleIndex = csInstructions.IndexOf('<', index);
			int closeAngleIndex = Brackets.IndexOfClosingAngleBracket(csInstructions, openAngleIndex);
			if (closeAngleIndex > -1)
			{
				string underlyingType = Brackets.GetInnerText(csInstructions, openAngleIndex, closeAngleIndex);
				if (underlyingType.Length > 0)
				{
					// The span from "Nullable<" through the matching '>' becomes the inner type
					// plus '?'. Nested nullable types are reached by later searches.
					csInstructions = StringFunctions.ReplaceAt(csInstructions, index, 1 + closeAngleIndex - index, underlyingType + "?");
				}
			}
		}
	}

	/// <summary>
	/// Adds a guard in front of a comparison that involves the nullable span from startIndex to
	/// endIndex. The guard is "v.HasValue &amp;&amp; ", or "v != null &amp;&amp; " when
	/// isReferenceType is set, so the comparison runs only when the value exists. Cases: the span
	/// followed by "!=" against something other than null (guard at the span), the span preceded by
	/// "!=" with a left operand other than null (guard before that operand), and the span followed
	/// by "==" inside "!(" (guard before the '!'). A guard that is already present is not added
	/// again. startIndex and endIndex move by the inserted length so the caller keeps tracking the
	/// span.
	/// </summary>
	public static void AddNullableValueChecks(ref string csInstructions, string variableName, ref int startIndex, ref int endIndex, bool isReferenceType = false)
	{
		// This is the first case: "span != value", where the same guard does not already come
		// before the span.
		if (endIndex < csInstructions.Length && StringTools.StartsWithAt(csInstructions, endIndex, "!=", true, true, true) && !StringTools.EndsWithAt(csInstructions, startIndex - 1, variableName + ".HasValue &&", true, true, true) && !StringTools.EndsWithAt(csInstructions, startIndex - 1, variableName + " != null &&", true, true, true))
		{
			int afterOperator = StringFunctions.IndexOf(csInstructions, "!=", endIndex) + "!=".Length;
			// A comparison with null needs no guard, since it is itself the presence test.
			if (Expressions.GetExpressionOnRight(csInstructions, afterOperator - 1, ExpressionOptions.None).Trim() != "null")
			{
				string check;
				if (isReferenceType)
				{
					check = variableName + " != null && ";
				}
				else
				{
					check = variableName + ".HasValue && ";
				}
				// The guard goes right before the span, and both tracked positions move by its
				// length.
				csInstructions = csInstructions.Insert(startIndex, check);
				startIndex = startIndex + check.Length;
				endIndex = endIndex + check.Length;
				return;
			}
		}
		else if (startIndex > 0 && StringTools.EndsWithAt(csInstructions, startIndex - 1, "!=", true, true, true))
		{
			// This is the second case: the span is the right operand of "!=", so the left operand
			// is examined.
			int operatorIndex = StringFunctions.LastIndexOf(csInstructions, "!=", startIndex);
			string leftOperand = Expressions.GetExpressionOnLeft(csInstructions, operatorIndex, ExpressionOptions.None);
			if (leftOperand.Length > 0 && leftOperand.Trim() != "null")
			{
				int leftOperandIndex = StringFunctions.LastIndexOf(csInstructions, leftOperand, operatorIndex);
				// The guard goes before the left operand, unless that operand already has one.
				if (!StringTools.EndsWithAt(csInstructions, leftOperandIndex - 1, variableName + ".HasValue &&", true, true, true) && !StringTools.EndsWithAt(csInstructions, leftOperandIndex - 1, variableName + " != null &&", true, true, true))
				{
					string check;
					if (isReferenceType)
					{
						check = variableName + " != null && ";
					}
					else
					{
						check = variableName + ".HasValue && ";
					}
					csInstructions = csInstructions.Insert(leftOperandIndex, check);
					startIndex = startIndex + check.Length;
					endIndex = endIndex + check.Length;
					return;
				}
			}
		}
		else if (endIndex < csInstructions.Length && StringTools.StartsWithAt(csInstructions, endIndex, "==", true, true, true))
		{
			// This is the third case: "!(span == value)". The guard goes before the negation.
			if (StringTools.EndsWithAt(csInstructions, startIndex - 1, "! (", true, true, true) || StringTools.EndsWithAt(csInstructions, startIndex - 1, "!(", true, true, true))
			{
				int notIndex = csInstructions.LastIndexOf("!", startIndex);
				if (!StringTools.EndsWithAt(csInstructions, notIndex - 1, variableName + ".HasValue &&", true, true, true) && !StringTools.EndsWithAt(csInstructions, notIndex - 1, variableName + " != null &&", true, true, true))
				{
					int afterOperator = StringFunctions.IndexOf(csInstructions, "==", endIndex) + "==".Length;
					if (Expressions.GetExpressionOnRight(csInstructions, afterOperator - 1, ExpressionOptions.None).Trim() != "null")
					{
						string check;
						if (isReferenceType)
						{
							check = variableName + " != null && ";
						}
						else
						{
							check = variableName + ".HasValue && ";
						}
						csInstructions = csInstructions.Insert(notIndex, check);
						startIndex = startIndex + check.Length;
						endIndex = endIndex + check.Length;
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts every AddHandler and then every RemoveHandler statement on the line into += or -=.
	/// Each search starts from 0 again, because a converted statement no longer contains its
	/// keyword. A statement that cannot be converted ends that keyword's loop, so the loop does not
	/// run forever.
	/// </summary>
	public static void ConvertAddRemoveHandlers(ref string csInstructions)
	{
		int addHandlerIndex;
		while ((addHandlerIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.AddHandler, 0, true)) > -1)
		{
			if (!ConvertHandlerStatement(ref csInstructions, VbKeywords.AddHandler, addHandlerIndex))
			{
				break;
			}
		}
		int removeHandlerIndex;
		while ((removeHandlerIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.RemoveHandler, 0, true)) > -1)
		{
			if (!ConvertHandlerStatement(ref csInstructions, VbKeywords.RemoveHandler, removeHandlerIndex))
			{
				break;
			}
		}
	}

	/// <summary>
	/// Converts one AddHandler or RemoveHandler at keywordIndex. Example: "AddHandler btn.Click,
	/// AddressOf OnClick" becomes "btn.Click += OnClick". A handler created with new becomes "+=
	/// new ...". Only when the event name starts with Shutdown, the handler name ends with
	/// AutoSaveSettings and the current type name starts with Settings is the handler wrapped in a
	/// ShutdownEventHandler creation. Returns false, without changing the line, when there is no
	/// event expression or no comma after it.
	/// </summary>
	private static bool ConvertHandlerStatement(ref string csInstructions, string handlerKeyword, int keywordIndex)
	{
		int keywordEnd = keywordIndex + handlerKeyword.Length - 1;
		// The event expression starts right after the keyword's last character.
		string eventExpression = Expressions.GetExpressionOnRight(csInstructions, keywordEnd, ExpressionOptions.None);
		if (eventExpression.Length == 0)
		{
			return false;
		}
		// The comma after the event expression separates the event from the handler.
		int afterEvent = StringFunctions.IndexOf(csInstructions, eventExpression, keywordEnd) + eventExpression.Length;
		int commaIndex = csInstructions.IndexOf(',', afterEvent);
		if (commaIndex == -1)
		{
			return false;
		}
		// A handler that starts with new is an explicit delegate creation.
		bool isNewDelegate = StringFunctions.StartsWith(Expressions.GetExpressionOnRight(csInstructions, commaIndex, ExpressionOptions.None).Trim(), "new ");
		// The space after the comma is removed, so the ",new " replacement below matches.
		if (commaIndex + 1 < csInstructions.Length && csInstructions[commaIndex + 1] == ' ')
		{
			csInstructions = csInstructions.Remove(commaIndex + 1, 1);
		}
		// The keyword is removed together with one following space, so the event expression now
		// starts at keywordIndex.
		csInstructions = csInstructions.Remove(keywordIndex, handlerKeyword.Length);
		if (csInstructions[keywordIndex] == ' ')
		{
			csInstructions = csInstructions.Remove(keywordIndex, 1);
		}
		if (isNewDelegate)
		{
			if (handlerKeyword == VbKeywords.AddHandler)
			{
				csInstructions = StringTools.ReplaceText(csInstructions, ",new ", " += new ", false, true, true);
			}
			else
			{
				csInstructions = StringTools.ReplaceText(csInstructions, ",new ", " -= new ", false, true, true);
			}
		}
		else
		{
			string eventName;
			// The event name is the last dotted part of the event expression.
			string eventTarget = Expressions.GetExpressionOnRight(csInstructions, keywordIndex - 1, ExpressionOptions.None).Trim();
			int dotIndex = eventTarget.LastIndexOf('.');
			if (dotIndex > -1)
			{
				eventName = eventTarget.Substring(dotIndex + 1);
			}
			else
			{
				eventName = eventTarget;
			}
			string assignmentOperator;
			if (handlerKeyword == VbKeywords.AddHandler)
			{
				assignmentOperator = " += ";
			}
			else
			{
				assignmentOperator = " -= ";
			}
			// With AddressOf, the separator is the last comma before it. Otherwise the comma after
			// the event expression is used.
			int addressOfIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.AddressOf + " ", 0, true);
			int separatorIndex;
			if (addressOfIndex > -1)
			{
				separatorIndex = csInstructions.LastIndexOf(',', addressOfIndex);
			}
			else
			{
				afterEvent = StringFunctions.IndexOf(csInstructions, eventExpression.Trim(), keywordIndex) + eventExpression.Trim().Length;
				separatorIndex = csInstructions.IndexOf(',', afterEvent);
			}
			if (addressOfIndex > -1)
			{
				string handlerName;
				string delegateType = "";
				handlerName = Identifiers.GetIdentifierOnRight(csInstructions, addressOfIndex + VbKeywords.AddressOf.Length + 1);
				// Each branch replaces the separating comma with the operator, except for the
				// ShutdownEventHandler case, which is handled below.
				if (handlerName == "new")
				{
					csInstructions = StringFunctions.ReplaceAt(csInstructions, separatorIndex, 1, assignmentOperator);
				}
				else if (StringTools.BeginsWith(eventName, "Shutdown") && StringTools.EndsWithAt(handlerName, -1, "AutoSaveSettings", false, false, false) && StringTools.BeginsWith(ConversionState.Current.GetCurrentTypeName(), "Settings"))
				{
					// The settings auto-save handler needs the ShutdownEventHandler delegate type,
					// so it is wrapped in an explicit delegate creation.
					delegateType = "Microsoft.VisualBasic.ApplicationServices.ShutdownEventHandler";
				}
				else
				{
					csInstructions = StringFunctions.ReplaceAt(csInstructions, separatorIndex, 1, assignmentOperator);
				}
				if (delegateType.Length > 0)
				{
					// The comma becomes the operator plus "new Delegate(", and the closing
					// parenthesis goes at the end of the line.
					csInstructions = StringFunctions.ReplaceAt(csInstructions, separatorIndex, 1, assignmentOperator + "new " + delegateType + "(");
					csInstructions = csInstructions + ")";
				}
			}
			else
			{
				csInstructions = StringFunctions.ReplaceAt(csInstructions, separatorIndex, 1, assignmentOperator);
			}
		}
		// Every remaining "AddressOf " is removed, leaving the method group that C# accepts as a
		// handler.
		csInstructions = StringTools.ReplaceText(csInstructions, VbKeywords.AddressOf + " ", "", false, false, true);
		return true;
	}

	/// <summary>
	/// Converts a Visual Basic parameter list into C# text and reports whether it had Optional
	/// parameters and an Optional ByRef. Each parameter keeps its converted attributes (except
	/// dropped ones), its modifier, params for ParamArray, and its default value. If the list has
	/// any Optional ByRef parameter, no parameter in it gets a default. An Object parameter with a
	/// late-bound use in the lines up to the end of its scope becomes dynamic. With
	/// registerParameters each parameter is added to the symbol table at level 0.
	/// </summary>
	public static string ConvertParameterList(string parameters, out bool hasOptionalParameters, out bool hasOptionalByRef, bool registerParameters, bool registerFlag, bool allowUnnamed, List<string> csLines, int index)
	{
		hasOptionalParameters = false;
		hasOptionalByRef = false;
		// An empty list gives empty text, and both flags stay false.
		if (parameters.Length == 0)
		{
			return "";
		}
		string paramList = "";
		bool addSeparator = false;
		string[] parameterArray = StringTools.Split(parameters, ',', false);
		// This flag covers the whole list, not one parameter, and it turns off every default value
		// below.
		hasOptionalByRef = StringTools.IndexOfWord(parameters, "Optional ByRef", 0, true) > -1 || StringTools.IndexOfWord(parameters, "ByRef Optional", 0, true) > -1;
		bool madeDynamic = false;
		for (int i = 0; i < parameterArray.Length; i++)
		{
			parameterArray[i] = parameterArray[i].Trim();
			bool keepAttributes;
			string attributes;
			// ConvertAttributes removes the leading attribute blocks from the parameter text and
			// returns them in C# form.
			if (StringTools.StartsWithAt(parameterArray[i], 0, '<', true))
			{
				keepAttributes = true;
				ConvertAttributes(ref parameterArray[i], out attributes);
				// Attributes for which DeclarationParser.IsDroppedParameterAttribute returns true
				// are left out.
				if (attributes.Length > 0 && DeclarationParser.IsDroppedParameterAttribute(attributes))
				{
					keepAttributes = false;
				}
			}
			else
			{
				keepAttributes = false;
				attributes = "";
			}
			// DeclarationHelper.ParseParameter supplies the modifier, name, type, array brackets,
			// Optional and ParamArray flags and type arguments.
			DeclarationHelper.ParseParameter(parameterArray[i], allowUnnamed, out string modifier, out string parameterName, out string parameterType, out string arrayBrackets, out bool isOptional, out bool isParamArray, out string typeArguments, attributes, out string defaultValue);
			string defaultClause = "";
			string convertedParameter;
			if (isOptional)
			{
				hasOptionalParameters = true;
				// The default value is the text after the parameter's '='.
				if (!hasOptionalByRef)
				{
					int equalsIndex = parameterArray[i].IndexOf('=');
					if (equalsIndex > -1)
					{
						string value = parameterArray[i].Substring(equalsIndex + 1).TrimStart();
						// For a parameter that is not an array, the value goes through
						// ArrayInitializer with the parameter's type. Control-character and
						// constant references are then converted by the helper-class manager.
						if (arrayBrackets.Length == 0)
						{
							ArrayInitializer initializer = new ArrayInitializer(parameterType, typeArguments, arrayBrackets);
							initializer.Convert(ref value, false);
						}
						HelperClassManager.ConvertControlChars(ref value, false, "ControlChars");
						HelperClassManager.ConvertConstants(ref value, false, "Constants");
						// An empty string default for an Object parameter becomes null.
						if (value == "\"\"" && TypeInference.GetTypeKind(parameterType) == PrimitiveType.Object)
						{
							value = "null";
						}
						defaultClause = " = " + value;
					}
				}
			}
			if (addSeparator)
			{
				paramList += ", ";
			}
			if (keepAttributes)
			{
				convertedParameter = attributes + " ";
			}
			else
			{
				convertedParameter = "";
			}
			string name = parameterName;
			// ParamArray becomes params, which must be the last parameter in C#.
			if (isParamArray)
			{
				convertedParameter = convertedParameter + "params " + parameterType + typeArguments + arrayBrackets + " " + name;
			}
			else if (allowUnnamed && name.Length == 0)
			{
				convertedParameter = convertedParameter + parameterType + typeArguments + arrayBrackets;
			}
			else
			{
				// Only named, non-array parameters of type object are checked for late binding,
				// and only when lines are available.
				if (parameterType == "object" && csLines != null && arrayBrackets.Length == 0)
				{
					int scopeEnd = LineSearch.FindParameterScopeEnd(csLines, index);
					if (scopeEnd > -1)
					{
						for (int lineIndex = index + 1; lineIndex < scopeEnd; lineIndex++)
						{
							string line = csLines[lineIndex].Trim();
							if (line.Length != 0 && !StringFunctions.StartsWith(line, ConstantData.CommentStart))
							{
								ConstantData.SplitTrailingComment(ref line, out string trailingComment);
								if (DeclarationHelper.IsLateBoundUse(line, name))
								{
									parameterType = "dynamic";
									madeDynamic = true;
									break;
								}
							}
						}
					}
				}
				// Any modifier goes before the type. Without one, the parameter is the type and
				// the name.
				if (modifier.Length > 0)
				{
					convertedParameter = convertedParameter + modifier + " " + parameterType + typeArguments + arrayBrackets + " " + name;
				}
				else
				{
					convertedParameter = convertedParameter + parameterType + typeArguments + arrayBrackets + " " + name;
				}
			}
			// The default is added only when the list has no Optional ByRef.
			if (isOptional && !hasOptionalByRef && defaultClause.Length > 0)
			{
				convertedParameter += defaultClause;
			}
			paramList += convertedParameter;
			// The flag registerFlag is passed on to the symbol table as given.
			if (registerParameters)
			{
				SymbolTable.Current.AddVariable(parameterName, 0, parameterType, typeArguments, arrayBrackets, false, false, registerFlag, false, true);
			}
			addSeparator = true;
		}
		if (madeDynamic && ProjectContext.Instance.IsProjectConversion)
		{
			ProjectContext.Instance.SetRequiresCSharpReference(true);
		}
		return paramList;
	}

	/// <summary>
	/// Passes the text to TypeConverter.NormalizeGenericArguments and replaces it with the result.
	/// </summary>
	public static void NormalizeTypeArguments(ref string typeArguments)
	{
		typeArguments = TypeConverter.NormalizeGenericArguments(typeArguments);
	}

	/// <summary>
	/// Converts a Structure header to struct. Partial is handled by ConvertPartialModifier, then
	/// the access modifier is converted or a default one is added. Shadows becomes new, and a type
	/// parameter list is converted, with its where clauses returned in constraints.
	/// </summary>
	public static void ConvertStructureDeclaration(string accessModifier, ref string csInstructions, out string constraints)
	{
		// ConvertPartialModifier may fill in accessModifier from another part of the same type, so
		// it runs before the modifier test.
		ConvertPartialModifier(ref csInstructions, VbKeywords.Structure, ref accessModifier);
		if (accessModifier.Length > 0)
		{
			csInstructions = StringTools.ReplaceWord(csInstructions, accessModifier, DeclarationHelper.ConvertAccessModifier(accessModifier), false, true);
		}
		else if (!KnownTypes.IsDesignerFile(ConversionState.Current.CurrentFileName) || StringTools.IndexOfWord(csInstructions, "partial", 0, true) <= -1)
		{
			// A default modifier is added unless the file is a designer file and the header is
			// partial.
			StatementHelper.AddDefaultAccessModifier(ref csInstructions, ConversionState.Current.IsNested);
		}
		// Structure becomes struct.
		csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Structure, "struct", false, true);
		csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Shadows, "new", false, true);
		// Only a header containing the word Of has type parameters. Otherwise the constraints are
		// empty.
		if (StringTools.IndexOfWord(csInstructions, "Of", 0, true) > -1)
		{
			ConvertConstraints(ref csInstructions, out constraints);
			return;
		}
		constraints = "";
	}

	/// <summary>
	/// Converts a Class or Module header in the same way as structures. MustInherit becomes
	/// abstract, NotInheritable becomes sealed and Shadows becomes new. A Module becomes a static
	/// class, or a static partial class when it is partial.
	/// </summary>
	public static void ConvertClassDeclaration(HeaderKind headerKind, string accessModifier, ref string csInstructions, bool isNested, out string constraints)
	{
		// Partial is positioned relative to Module or Class, depending on the header kind.
		ConvertPartialModifier(ref csInstructions, headerKind == HeaderKind.ModuleHeader ? VbKeywords.Module : VbKeywords.Class, ref accessModifier);
		if (accessModifier.Length > 0)
		{
			csInstructions = StringTools.ReplaceWord(csInstructions, accessModifier, DeclarationHelper.ConvertAccessModifier(accessModifier), false, true);
		}
		else if (!KnownTypes.IsDesignerFile(ConversionState.Current.CurrentFileName) || StringTools.IndexOfWord(csInstructions, "partial", 0, true) <= -1)
		{
			StatementHelper.AddDefaultAccessModifier(ref csInstructions, isNested);
		}
		csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Class, "class", false, true);
		csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.MustInherit, "abstract", false, true);
		csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.NotInheritable, "sealed", false, true);
		csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Shadows, "new", false, true);
		// Visual Basic modules have only shared members, which C# expresses as a static class.
		if (headerKind == HeaderKind.ModuleHeader)
		{
			if (StringTools.IndexOfWord(csInstructions, "partial", 0, true) > -1)
			{
				// ConvertPartialModifier has already placed partial right before Module, so the
				// pair is replaced as a unit.
				csInstructions = StringTools.ReplaceWord(csInstructions, "partial " + VbKeywords.Module + " ", "static partial class ", false, true);
			}
			else
			{
				csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Module + " ", "static class ", false, true);
			}
		}
		if (StringTools.IndexOfWord(csInstructions, "Of", 0, true) > -1)
		{
			ConvertConstraints(ref csInstructions, out constraints);
			return;
		}
		constraints = "";
	}

	/// <summary>
	/// Converts an Enum header. It converts or adds the access modifier, turns Enum into enum and
	/// Shadows into new, and returns the underlying type kind, which is Int when there is no As
	/// clause. The header is rebuilt from the text through "enum" and the name, plus ": type" when
	/// an As clause named one. Anything else after the name is dropped.
	/// </summary>
	public static void ConvertEnumDecl(string accessModifier, ref string csInstructions, out PrimitiveType underlyingType)
	{
		if (accessModifier.Length > 0)
		{
			csInstructions = StringTools.ReplaceWord(csInstructions, accessModifier, DeclarationHelper.ConvertAccessModifier(accessModifier), false, true);
		}
		else
		{
			StatementHelper.AddDefaultAccessModifier(ref csInstructions, ConversionState.Current.IsNested);
		}
		// The name is read before the keywords change.
		string enumName = DeclarationParser.GetEnumName(csInstructions);
		csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Enum, "enum", false, true);
		csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Shadows, "new", false, true);
		string csUnderlyingType;
		bool hasUnderlyingType;
		// The underlying type is read from the text after As and mapped to a type kind and its C#
		// name.
		int asIndex = StringTools.IndexOfWord(csInstructions, VbKeywords.As, 0, true);
		if (asIndex > -1)
		{
			string vbUnderlyingType = csInstructions.Substring(asIndex + VbKeywords.As.Length).Trim();
			underlyingType = TypeInference.GetTypeKind(vbUnderlyingType);
			csUnderlyingType = TypeInference.TypeKindName(underlyingType);
			hasUnderlyingType = true;
		}
		else
		{
			underlyingType = PrimitiveType.Int;
			csUnderlyingType = "";
			hasUnderlyingType = false;
		}
		// The text up to and including " enum" is kept. The +1 accounts for the space before the
		// keyword.
		int enumIndex = StringFunctions.IndexOf(csInstructions, " enum");
		// The base-type suffix is written only when the type kind has a C# name.
		if (hasUnderlyingType && csUnderlyingType.Length > 0)
		{
			csInstructions = csInstructions.Substring(0, enumIndex + 1 + "enum".Length) + " " + enumName + ": " + csUnderlyingType;
			return;
		}
		csInstructions = csInstructions.Substring(0, enumIndex + 1 + "enum".Length) + " " + enumName;
	}

	/// <summary>
	/// Makes partial appear right before the type keyword, as C# requires. A Partial elsewhere
	/// among the modifiers is moved there. A type that the symbol table already records as partial
	/// (another part was declared) gets partial even if this header lacks it. A partial header
	/// without an access modifier copies the modifier from the recorded type and updates
	/// accessModifier, so the caller converts it too.
	/// </summary>
	private static void ConvertPartialModifier(ref string csInstructions, string typeKeyword, ref string accessModifier)
	{
		bool isPartial;
		if (StringTools.IndexOfWord(csInstructions, VbKeywords.Partial, 0, true) > -1)
		{
			isPartial = true;
			// Partial that is not directly before the type keyword is removed and put back just in
			// front of the keyword.
			if (StringTools.IndexOfWord(csInstructions, VbKeywords.Partial + " " + typeKeyword, 0, true) == -1)
			{
				csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Partial + " ", "", false, true);
				csInstructions = StringTools.ReplaceWord(csInstructions, typeKeyword, "partial " + typeKeyword, false, true);
			}
			else
			{
				csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Partial + " ", "partial ", false, true);
			}
		}
		else
		{
			// No Partial here, but an earlier part of the same type marked it partial, so this
			// part gets partial as well.
			TypeRecord currentType = SymbolTable.Current.CurrentType;
			if (currentType != null && currentType.IsPartial)
			{
				isPartial = true;
				csInstructions = StringTools.ReplaceWord(csInstructions, typeKeyword, "partial " + typeKeyword, false, true);
			}
			else
			{
				isPartial = false;
			}
		}
		// Only partial headers without their own modifier borrow one.
		if (isPartial && accessModifier.Length == 0)
		{
			TypeRecord currentType = SymbolTable.Current.CurrentType;
			string otherPartAccessModifier = currentType != null ? currentType.AccessModifier : "";
			if (otherPartAccessModifier.Length > 0)
			{
				// The borrowed Visual Basic modifier goes at the front, after the indentation. The
				// caller then converts it like a written one.
				csInstructions = StringTools.GetLeadingWhiteSpace(csInstructions) + otherPartAccessModifier + " " + csInstructions.Trim();
				accessModifier = otherPartAccessModifier;
			}
		}
	}

	/// <summary>
	/// Converts an Interface header like the other type headers: partial handling, the access
	/// modifier or a default one, Interface to interface, Shadows to new, and type parameters with
	/// their where clauses.
	/// </summary>
	public static void ConvertInterfaceDeclaration(string accessModifier, ref string csInstructions, out string constraints)
	{
		ConvertPartialModifier(ref csInstructions, VbKeywords.Interface, ref accessModifier);
		if (accessModifier.Length > 0)
		{
			csInstructions = StringTools.ReplaceText(csInstructions, accessModifier, DeclarationHelper.ConvertAccessModifier(accessModifier), false, false, true);
		}
		else if (!KnownTypes.IsDesignerFile(ConversionState.Current.CurrentFileName) || StringTools.IndexOfWord(csInstructions, "partial", 0, true) <= -1)
		{
			StatementHelper.AddDefaultAccessModifier(ref csInstructions, ConversionState.Current.IsNested);
		}
		csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Interface, "interface", false, true);
		csInstructions = StringTools.ReplaceWord(csInstructions, VbKeywords.Shadows, "new", false, true);
		if (StringTools.IndexOfWord(csInstructions, "Of", 0, true) > -1)
		{
			ConvertConstraints(ref csInstructions, out constraints);
			return;
		}
		constraints = "";
	}

	/// <summary>
	/// Turns a cast written as a cast-marker keyword, a type name and a call, such as "Marker
	/// T(x)", "Marker T&lt;A&gt;(x)" or "Marker T(Of A)(x)", into a C# cast through
	/// CastConversion.Apply. The span is found with Expressions.FindCallBounds. A marker at the end
	/// of the line, a marker followed by '(' or '=', no type name, or no call parenthesis means
	/// that occurrence is skipped.
	/// </summary>
	public static void ConvertCastMarkers(ref string csInstructions)
	{
		// Lines without a dot are skipped before searching for the marker.
		if (csInstructions.IndexOf('.') == -1)
		{
			return;
		}
		int markerIndex = -1;
		// Each search starts after the previous marker. Apply moves markerIndex through
		// castStart... only when the cast is converted.
		while ((markerIndex = StringTools.IndexOfWord(csInstructions, CSharpKeywords.CastMarker, markerIndex + 1, true)) > -1)
		{
			if (App.Aborted)
			{
				return;
			}
			int afterMarker = markerIndex + CSharpKeywords.CastMarker.Length;
			// A marker at the very end of the line has no type after it.
			if (afterMarker == csInstructions.Length)
			{
				continue;
			}
			char charAfterMarker = StringTools.NextChar(csInstructions, afterMarker);
			// A '(' or '=' right after the marker means the word is used in some other way, not as
			// a cast.
			if (charAfterMarker == '(' || charAfterMarker == '=')
			{
				continue;
			}
			string typeName = Identifiers.GetIdentifierOnRight(csInstructions, afterMarker + 1);
			if (typeName.Length == 0)
			{
				continue;
			}
			// A cast needs a call parenthesis somewhere after the marker.
			int firstOpenParen = csInstructions.IndexOf('(', markerIndex);
			if (firstOpenParen == -1)
			{
				continue;
			}
			string typeArguments;
			int argumentsOpenParen;
			int afterTypeName = StringFunctions.IndexOf(csInstructions, typeName, afterMarker + 1) + typeName.Length;
			char charAfterTypeName = StringTools.NextChar(csInstructions, afterTypeName);
			// Type arguments in angle brackets must be followed by the argument parenthesis, which
			// is then used.
			if (charAfterTypeName == '<')
			{
				int openAngleIndex = csInstructions.IndexOf('<', afterTypeName);
				int closeAngleIndex = Brackets.IndexOfClosingAngleBracket(csInstructions, openAngleIndex);
				if (StringTools.NextChar(csInstructions, closeAngleIndex + 1) != '(')
				{
					continue;
				}
				argumentsOpenParen = csInstructions.IndexOf('(', closeAngleIndex + 1);
				typeArguments = csInstructions.Substring(openAngleIndex, 1 + closeAngleIndex - openAngleIndex);
			}
			else
			{
				if (charAfterTypeName != '(')
				{
					continue;
				}
				int openParenIndex = csInstructions.IndexOf('(', afterTypeName);
				// With Visual Basic "(Of ...)" type arguments, the next parenthesis group holds
				// the arguments.
				if (StringTools.StartsWithAt(csInstructions, openParenIndex, "(Of ", false, true, true))
				{
					int closeParenIndex = Brackets.IndexOfClosingBracket(csInstructions, openParenIndex);
					// An unmatched "(Of", or one that ends the line, stops processing of the whole
					// line.
					if (closeParenIndex == -1 || closeParenIndex == csInstructions.Length - 1)
					{
						return;
					}
					if (StringTools.NextChar(csInstructions, closeParenIndex + 1) != '(')
					{
						continue;
					}
					argumentsOpenParen = csInstructions.IndexOf('(', closeParenIndex + 1);
					typeArguments = csInstructions.Substring(openParenIndex, 1 + closeParenIndex - openParenIndex);
				}
				else
				{
					// Without type arguments, the first parenthesis after the marker is the
					// argument list.
					argumentsOpenParen = firstOpenParen;
					typeArguments = "";
				}
			}
			// FindCallBounds works out where the cast starts and ends. Only then is the cast built
			// with the converted type name and applied.
			if (Expressions.FindCallBounds(ref csInstructions, ref markerIndex, ref argumentsOpenParen, out int castStart, out int castEnd))
			{
				CastConversion cast = new CastConversion(TypeConverter.ConvertTypeName(typeName), typeArguments, "", false, new CastOptions(), false);
				int afterCast = castEnd + 1;
				CastConversion.Apply(cast, ref csInstructions, ref castStart, ref afterCast, out bool convertedToArray);
			}
		}
	}

	/// <summary>
	/// Inserts the collected static-local declarations into output at the position recorded in the
	/// context, with a notification comment when one is produced. The list is cleared afterwards,
	/// so a later call does not insert the same declarations again. Nothing happens without a
	/// recorded position or without collected locals.
	/// </summary>
	public static void InsertStaticLocals(StringBuilder output, LineConverter.ConversionState context)
	{
		// Both a recorded insertion point and at least one collected local are required.
		if (context.StaticLocalsIndex > -1 && context.StaticLocals.Count > 0)
		{
			string staticLocalLines = "";
			// The comment text comes from NotificationHelper. A non-empty comment starts on a new
			// line.
			NotificationHelper.AppendNotificationComment(ref staticLocalLines, ConversionNotificationKey.FormerlyVBStaticLocalVariables);
			if (staticLocalLines.Length > 0)
			{
				staticLocalLines = "\r\n" + staticLocalLines;
			}
			staticLocalLines += StaticLocalsWriter.Write(context.StaticLocals);
			output.Insert(context.StaticLocalsIndex, staticLocalLines + "\r\n");
			// Clearing after the insert ends this method's use of the collected locals.
			context.StaticLocals.Clear();
		}
	}

	/// <summary>
	/// Replaces the text from startIndex to endIndex with a C# cast "((T)expr)". Parentheses in the
	/// type become array rank brackets, unless keepTypeParentheses is set. The outer parentheses
	/// are left out when the cast ends the line or is followed by ',', ')', ']', '=' or '!'. A
	/// leading AddressOf is removed from the expression. The expression is parenthesized when it
	/// needs it, and for an enum type when it is a string (then wrapped in System.Convert.ToInt32)
	/// or starts with '-'.
	/// </summary>
	public static void ConvertCast(ref string csInstructions, string typeName, string expression, int startIndex, int endIndex, bool keepTypeParentheses)
	{
		// StatementHelper.NormalizeCastType prepares the type text before the array check.
		StatementHelper.NormalizeCastType(ref typeName);
		string arrayBrackets;
		// Example: "Integer()" gives the name "Integer" and the C# brackets "[]".
		if (typeName.IndexOf('(') > -1 && !keepTypeParentheses)
		{
			int parenIndex = typeName.IndexOf('(');
			arrayBrackets = Expressions.ConvertArrayRank(typeName.Substring(parenIndex));
			typeName = typeName.Substring(0, parenIndex).Trim();
		}
		else
		{
			arrayBrackets = "";
		}
		if (App.InferTypes)
		{
			if (StringFunctions.EndsWith(typeName, '>'))
			{
				int angleIndex = typeName.IndexOf('<');
				if (angleIndex > -1)
				{
					TypeConverter.ConvertTypeName(typeName.Substring(0, angleIndex).TrimEnd());
				}
			}
			else
			{
				TypeConverter.ConvertTypeName(typeName);
			}
		}
		bool addOuterParentheses = true;
		bool wrapExpression = false;
		bool isAtEnd;
		bool convertFromString = false;
		// A cast ending the line needs no outer parentheses.
		if (endIndex == csInstructions.Length - 1)
		{
			addOuterParentheses = false;
			isAtEnd = true;
		}
		else
		{
			isAtEnd = false;
			char charAfterCast = StringTools.NextChar(csInstructions, endIndex + 1);
			// These characters after the cast mean it is already delimited, so outer parentheses
			// would add nothing.
			if (charAfterCast == ',' || charAfterCast == ')' || charAfterCast == ']' || charAfterCast == '=' || charAfterCast == '!')
			{
				addOuterParentheses = false;
			}
		}
		// An AddressOf operand is used without the keyword.
		if (StringTools.StartsWithAt(expression, 0, VbKeywords.AddressOf + " ", false, false, true))
		{
			expression = expression.Substring(VbKeywords.AddressOf.Length + 1);
		}
		// An expression that needs parentheses gets them. For an enum target, a string-typed
		// expression is also marked for the ToInt32 call.
		if (Expressions.NeedsParentheses(expression))
		{
			if (KnownTypes.IsEnumType(typeName))
			{
				string expressionType = TypeInference.InferTypeName(expression, false);
				if (expressionType.Length > 0)
				{
					convertFromString = TypeInference.GetTypeKind(expressionType) == PrimitiveType.String;
				}
			}
			wrapExpression = true;
		}
		else if (KnownTypes.IsEnumType(typeName))
		{
			// Without other parentheses, an enum target still needs them for string values and for
			// values starting with '-'. "(E)-1" would be read as a subtraction, while "(E)(-1)" is
			// a cast.
			if (TypeInference.GetTypeKind(TypeInference.InferTypeName(expression, false)) == PrimitiveType.String)
			{
				convertFromString = true;
				wrapExpression = true;
			}
			else if (StringFunctions.StartsWith(expression, '-'))
			{
				wrapExpression = true;
			}
		}
		string cast = "";
		if (addOuterParentheses)
		{
			cast = "(";
		}
		// Example: type T and expression "a + b" in the middle of a line give "((T)(a + b))".
		cast = cast + "(" + typeName + arrayBrackets + ")";
		if (convertFromString)
		{
			// For a string cast to an enum, the converted value passes through
			// System.Convert.ToInt32 before the cast.
			cast += "System.Convert.ToInt32";
		}
		if (wrapExpression)
		{
			cast = cast + "(" + expression + ")";
		}
		else
		{
			cast += expression;
		}
		if (addOuterParentheses)
		{
			cast += ")";
		}
		// When the cast is not at the end of the line, the next '(' after it may be removed. That
		// happens when the text between them is more than spaces and ')' and the target is a value
		// type or an array type.
		if (!isAtEnd)
		{
			int nextParenIndex = StringTools.IndexOfText(csInstructions, '(', endIndex + 1);
			// Type arguments are counted, so KnownTypes.IsValueType can check the generic base
			// name.
			if (nextParenIndex > -1 && !StringTools.ConsistsOf(csInstructions.Substring(endIndex, nextParenIndex - endIndex), " )"))
			{
				string baseTypeName;
				int typeArgumentCount;
				int angleIndex = typeName.IndexOf('<');
				if (angleIndex > -1)
				{
					baseTypeName = typeName.Substring(0, angleIndex).TrimEnd();
					if (Brackets.IndexOfClosingAngleBracket(typeName, angleIndex) > -1)
					{
						string typeArgumentList = typeName.Substring(angleIndex);
						typeArgumentCount = typeArgumentList.Length > 0 ? TypeArguments.Count(typeArgumentList) : 0;
					}
					else
					{
						typeArgumentCount = 0;
					}
				}
				else
				{
					typeArgumentCount = 0;
					baseTypeName = typeName;
				}
				if (KnownTypes.IsValueType(baseTypeName, typeArgumentCount) || arrayBrackets.Length > 0)
				{
					StatementHelper.RemoveParentheses(ref csInstructions, nextParenIndex, 1);
				}
			}
		}
		// The span is replaced only after the later edits, which all lie after endIndex, so
		// startIndex is still valid.
		csInstructions = StringFunctions.ReplaceAt(csInstructions, startIndex, endIndex - startIndex + 1, cast);
	}

	/// <summary>
	/// Processes each "new" creation on the line. Creations followed by With (object or anonymous
	/// initializers) are skipped. Visual Basic "(Of ...)" type arguments are converted, and "()" is
	/// added wherever a creation has no argument list. "From {...}" initializers on generic lists
	/// and dictionaries, and array creations with brace lists, are converted. A List built from one
	/// System.Array argument gets a typed cast. Last, the created type name is replaced by its C#
	/// form.
	/// </summary>
	public static void ConvertNewExpressions(ref string csInstructions)
	{
		if (csInstructions.IndexOf(')') > -1 && csInstructions.IndexOf('{') > -1)
		{
			// "){}" gets a space, so the brace detection below sees the same spelling every time.
			csInstructions = StringTools.ReplaceText(csInstructions, "){}", ") {}", true, true, true);
		}

		int newIndex = -1;
		while ((newIndex = StringTools.IndexOfWord(csInstructions, "new", newIndex + 1, true)) > -1)
		{
			if (App.Aborted)
			{
				return;
			}
			// "new" that is not followed by a space, such as "new[]" or "new(", is not a named
			// creation.
			if (newIndex + "new".Length < csInstructions.Length && csInstructions[newIndex + "new".Length] != ' ')
			{
				continue;
			}

			// A "new" after member access is a member name, not an operator.
			if (Converter.IsMemberAccessBefore(csInstructions.Substring(0, newIndex).Trim()))
			{
				continue;
			}

			// The created type may be qualified ("new System.Text.StringBuilder(5)").
			string createdTypeName = Identifiers.GetLeadingQualifiedName(csInstructions.Substring(newIndex + "new ".Length));
			// "new With" is an anonymous type and is handled by ConvertObjectInitializers.
			if (createdTypeName == VbKeywords.With)
			{
				continue;
			}

			// The thread-safe object provider needs its helper class emitted.
			if (createdTypeName == HelperClasses.ThreadSafeObjectProviderClassName)
			{
				HelperClassUsage.Register(HelperClassKind.ThreadSafeObjectProvider);
			}

			// indexOfToCheck is the position just after the type name, where arguments, type
			// arguments or an initializer start.
			int indexOfToCheck = newIndex + "new ".Length + createdTypeName.Length;
			if (indexOfToCheck < csInstructions.Length && StringTools.NextChar(csInstructions, indexOfToCheck) == '(')
			{
				int openParenIndex = csInstructions.IndexOf('(', newIndex);
				int closeParenIndex = Brackets.IndexOfClosingParenthesis(csInstructions, openParenIndex);
				// "New T(...) With {...}" is an object initializer and is left for
				// ConvertObjectInitializers. With App.InferTypes the type name is converted first.
				if (closeParenIndex > -1 && Identifiers.GetIdentifierOnRight(csInstructions, closeParenIndex + 1) == VbKeywords.With)
				{
					if (createdTypeName.Length > 0 && App.InferTypes)
					{
						TypeConverter.ConvertTypeName(createdTypeName);
					}
					continue;
				}
			}
			else if (StringTools.StartsWithAt(csInstructions, newIndex, "new " + createdTypeName + " " + VbKeywords.With, false, false, true))
			{
				// The same applies when With follows the type name without parentheses.
				if (createdTypeName.Length > 0 && App.InferTypes)
				{
					TypeConverter.ConvertTypeName(createdTypeName);
				}
				continue;
			}

			// A '<' after the type name means C# type arguments are already present.
			bool containsPossibleTypeArgument = indexOfToCheck < csInstructions.Length && StringTools.NextChar(csInstructions, indexOfToCheck) == '<';
			string typeArgumentGroup = "";
			bool hadTypeArguments;
			if (containsPossibleTypeArgument)
			{
				hadTypeArguments = true;
			}
			else
			{
				// a VB type argument list, i.e. "New List(Of d)"
				hadTypeArguments = indexOfToCheck < csInstructions.Length && StringTools.StartsWithAt(csInstructions, indexOfToCheck, "(Of ", true, false, true);
				if (hadTypeArguments)
				{
					// ConvertTypeArguments rewrites the group in place as "<...>" and returns it,
					// so the angle-bracket search below finds it.
					ConvertTypeArguments(ref csInstructions, out typeArgumentGroup, false, newIndex, -1);
				}
			}

			int constructorIndex;
			char charAtConstructor;
			// With type arguments, the constructor position is just after the closing '>'.
			if (hadTypeArguments)
			{
				int openingBracketOfTypeArgument = StringTools.IndexOfText(csInstructions, '<', newIndex);
				int closingBracketOfTypeArgument = Brackets.IndexOfClosingAngleBracket(csInstructions, openingBracketOfTypeArgument);
				if (closingBracketOfTypeArgument > -1)
				{
					constructorIndex = closingBracketOfTypeArgument + 1;
					charAtConstructor = StringTools.NextChar(csInstructions, constructorIndex);
					if (containsPossibleTypeArgument)
					{
						typeArgumentGroup = csInstructions.Substring(openingBracketOfTypeArgument, 1 + closingBracketOfTypeArgument - openingBracketOfTypeArgument);
					}
				}
				else
				{
					// An unmatched '<' stops processing of the whole line.
					return;
				}
			}
			else
			{
				constructorIndex = indexOfToCheck;
				charAtConstructor = StringTools.NextChar(csInstructions, constructorIndex);
			}

			// The C# type name is worked out once and used both for array creations and for the
			// final replacement.
			string converted = TypeConverter.ConvertTypeName(createdTypeName);
			switch (charAtConstructor)
			{
				case '(':
					break;
				// A creation followed by '[' is an array creation. Only its element type name
				// changes.
				case '[':
					// An array creation ("new Integer[] {...}") names its element type in the C# form.
					if (converted != createdTypeName)
						csInstructions = StringFunctions.ReplaceAt(csInstructions, newIndex, "new ".Length + createdTypeName.Length, "new " + converted);
					break;
				default:
					// "New T From {...}" gets an empty argument list before From.
					if (StringTools.StartsWithAt(csInstructions, constructorIndex, "From", true, false, false))
					{
						csInstructions = csInstructions.Insert(constructorIndex, "()");
						charAtConstructor = '(';
					}
					else if (hadTypeArguments || charAtConstructor == '<')
					{
						int openingBracketOfTypeArgument = StringTools.IndexOfText(csInstructions, '<', newIndex);
						int closingBracketOfTypeArgument = Brackets.IndexOfClosingAngleBracket(csInstructions, openingBracketOfTypeArgument);
						if (closingBracketOfTypeArgument > -1)
						{
							// A generic creation at the end of the line gets "()". Example: "new
							// List<int>" becomes "new List<int>()".
							if (closingBracketOfTypeArgument == csInstructions.Length - 1)
							{
								csInstructions = csInstructions + "()";
								charAtConstructor = '(';
							}
							else
							{
								char charAfter = StringTools.NextChar(csInstructions, closingBracketOfTypeArgument + 1);
								if (charAfter == '.')
								{
									// #454048 - Support dot notation after a type argument list
									int dotIndex = csInstructions.IndexOf('.', closingBracketOfTypeArgument + 1);
									// A nested type reached through a dot after the type arguments
									// gets "()" after its name, unless a parenthesis or "()" is
									// already there.
									string identFollowingDot = Expressions.GetExpressionOnRight(csInstructions, dotIndex, ExpressionOptions.UnaryOps);
									int indexOfEndOfIdentFollowingDot = StringFunctions.IndexOf(csInstructions, identFollowingDot, dotIndex + 1) + identFollowingDot.Length;
									if (indexOfEndOfIdentFollowingDot == csInstructions.Length)
									{
										if (!StringFunctions.EndsWith(identFollowingDot, "()"))
										{
											csInstructions = csInstructions + "()";
											charAtConstructor = '(';
										}
									}
									else if (StringTools.NextChar(csInstructions, indexOfEndOfIdentFollowingDot) != '(')
									{
										csInstructions = csInstructions.Insert(indexOfEndOfIdentFollowingDot, "()");
										charAtConstructor = '(';
									}
								}
								else if (charAfter != '(')
								{
									// A generic creation followed by anything other than '(', '.'
									// or the end of the line gets "()" right after '>'.
									csInstructions = csInstructions.Insert(closingBracketOfTypeArgument + 1, "()");
									charAtConstructor = '(';
								}
							}
						}
					}
					else
					{
						// A plain creation without parentheses gets "()". Example: "new Form"
						// becomes "new Form()".
						csInstructions = csInstructions.Insert(constructorIndex, "()");
						charAtConstructor = '(';
					}
					break;
			}
			if (charAtConstructor == '(')
			{
				// j is the close of the constructor's argument list, as found by
				// DeclarationParser.IndexOfConstructorClose.
				int i1 = csInstructions.IndexOf('(', indexOfToCheck);
				int j = DeclarationParser.IndexOfConstructorClose(csInstructions, i1);
				// "From" after the arguments starts a collection initializer. It is converted only
				// for generic creations.
				if (StringTools.StartsWithAt(csInstructions, j + 1, "From", true, false, false))
				{
					if (hadTypeArguments)
					{
						int from = StringTools.IndexOfWord(csInstructions, "From", j + 1, false) + "From".Length;
						if (from < csInstructions.Length && StringTools.NextChar(csInstructions, from) == '{')
						{
							int openBrace = csInstructions.IndexOf('{', from);
							int closeBrace = Brackets.IndexOfClosingBracket(csInstructions, openBrace);
							if (closeBrace > -1)
							{
								List<string> values = TypeArguments.ToList(typeArgumentGroup);
								// One type argument means a list, and its elements take that type.
								// Two mean a dictionary, and the second argument (the value type)
								// is passed on.
								if (values.Count == 1)
								{
									StatementHelper.ConvertCollectionInitializer(ref csInstructions, values[0], InitializerKind.ListType, openBrace, ref closeBrace);
								}
								else if (values.Count == 2)
								{
									StatementHelper.ConvertCollectionInitializer(ref csInstructions, values[1], InitializerKind.DictionaryType, openBrace, ref closeBrace);
								}
							}
						}
					}
				}
				else if (StringTools.NextChar(csInstructions, j + 1) == '{')
				{
					// A brace list after the arguments makes this an array creation. The bracket
					// text taken from the creation with StatementHelper.ExtractArrayBrackets is
					// appended after it.
					string creation = csInstructions.Substring(newIndex, 1 + j - newIndex);
					int cacheLength = creation.Length;
					StatementHelper.ExtractArrayBrackets(ref creation, out string arrayBrackets, "");
					creation += arrayBrackets;
					csInstructions = StringFunctions.ReplaceAt(csInstructions, newIndex, cacheLength, creation);
					int braceIndex = csInstructions.IndexOf('{', newIndex + creation.Length);
					// A non-empty, non-jagged brace list is converted with the C# element type,
					// and extra braces are then removed.
					if (Brackets.GetEnclosedText(csInstructions, braceIndex).Trim().Length > 0 && StringFunctions.IndexOf(arrayBrackets, "][") == -1)
					{
						int closeMatchingBrace = Brackets.IndexOfClosingBracket(csInstructions, braceIndex);
						StatementHelper.ConvertCollectionInitializer(ref csInstructions, converted, InitializerKind.ArrayType, braceIndex, ref closeMatchingBrace);
					}
					StatementHelper.RemoveExtraBraces(ref csInstructions, braceIndex);
				}
				else if (converted == "List" || converted == "System.Collections.Generic.List")
				{
					// For a List created from a single argument of type System.Array, the argument
					// gets a cast to the list's element type array.
					string argumentValues = Brackets.GetInnerText(csInstructions, i1, j);
					if (argumentValues.Length > 0 && StringTools.Split(argumentValues, ',', false).Length == 1 && converted != "System.Array" && converted != "Array" && TypeInference.TryInferType(argumentValues, out string argumentType, out string argumentTypeArguments, out string argumentArrayBrackets, false, false))
					{
						if (argumentType == "System.Array" || argumentType == "Array")
						{
							if (Expressions.NeedsParentheses(argumentValues))
							{
								csInstructions = csInstructions.Insert(j, ")");
								csInstructions = csInstructions.Insert(i1 + 1, "(");
								j++;
							}
							// A complex argument is first wrapped in parentheses, so the cast
							// applies to the whole of it.
							csInstructions = csInstructions.Insert(i1 + 1, "(" + TypeArguments.ElementType(typeArgumentGroup) + "[])");
						}
					}
				}
				// The type name is replaced last. Its position after "new " is unchanged, because
				// every edit above lies after it.
				csInstructions = StringFunctions.ReplaceAt(csInstructions, newIndex, "new ".Length + createdTypeName.Length, "new " + converted);
			}
		}
	}

	/// <summary>
	/// Finds the first "(Of ...)" group at or after startIndex and at or before endIndex (-1 means
	/// no limit) and returns its C# form in typeArguments. The group is removed from the text and,
	/// unless removeOnly is set, the C# form is inserted at the same place. Each argument is
	/// converted by a recursive call plus TypeArguments.ConvertArgument, and a tuple argument "(x
	/// As T, ...)" becomes "(T x, ...)". An empty "(Of)" gives "&lt;&gt;", the open generic form.
	/// Returns true when a group was processed.
	/// </summary>
	public static bool ConvertTypeArguments(ref string csInstructions, out string typeArguments, bool removeOnly, int startIndex, int endIndex)
	{
		typeArguments = "";
		if (csInstructions.IndexOf('(') == -1)
		{
			return false;
		}
		int ofIndex;
		// The search starts at the start of the line or at startIndex.
		if (startIndex == -1)
		{
			ofIndex = StringTools.IndexOfText(csInstructions, "(Of", 0, false, true);
		}
		else
		{
			ofIndex = StringTools.IndexOfText(csInstructions, "(Of", startIndex, false, true);
		}
		if (ofIndex > -1)
		{
			// A group outside the requested range is left alone, and the method returns false.
			if (startIndex == -1 || ofIndex >= startIndex)
			{
				if (endIndex == -1 || ofIndex <= endIndex)
				{
					// typeArgumentLength is computed before any member access is removed. That
					// removal lies after the closing parenthesis, so the group's range stays
					// valid.
					int closeParenIndex = Brackets.IndexOfClosingBracket(csInstructions, ofIndex);
					int typeArgumentLength = 1 + closeParenIndex - ofIndex;
					// The word Of is removed from the inner text, leaving the comma-separated
					// arguments.
					string vbTypeArguments = Brackets.GetInnerText(csInstructions, ofIndex, closeParenIndex).Substring("Of".Length).Trim();
					if (vbTypeArguments.Length == 0)
					{
						// "(Of)" with no arguments means an unbound generic type, as in
						// typeof(List<>).
						typeArguments = "<>";
					}
					else
					{
						string memberAccess = "";
						// Member access right after the group, such as "(Of T).Member", is removed
						// from the text and added after the C# arguments. It then comes back after
						// '>' when the group is reinserted.
						if (csInstructions.Length > closeParenIndex + 1 && csInstructions[closeParenIndex + 1] == '.')
						{
							memberAccess = Expressions.GetExpressionOnRight(csInstructions, closeParenIndex + 1, ExpressionOptions.UnaryOps);
							if (memberAccess.Length > 0)
							{
								csInstructions = csInstructions.Remove(closeParenIndex + 1, 1 + memberAccess.Length);
							}
						}
						if (App.Aborted)
						{
							return false;
						}
						// Arguments are split on commas at the top level, so nested groups stay
						// whole.
						string[] arguments = StringTools.Split(vbTypeArguments, ',', false);
						string convertedArguments = "";
						for (int i = 0; i < arguments.Length; i++)
						{
							if (i > 0)
							{
								convertedArguments += ", ";
							}
							string argument = arguments[i].Trim();
							// The recursive call converts nested "(Of ...)" groups inside this
							// argument first.
							ConvertTypeArguments(ref argument, out string nestedTypeArguments, false, -1, -1);
							// A parenthesized argument is a tuple. Its elements with As become
							// "Type name", and the others are converted as types.
							if (StringFunctions.StartsWith(argument, '(') && StringFunctions.EndsWith(argument, ')'))
							{
								int tupleCloseIndex = Brackets.IndexOfClosingBracket(argument, 0);
								if (tupleCloseIndex > -1)
								{
									string tupleElementList = Brackets.GetInnerText(argument, 0, tupleCloseIndex);
									if (tupleElementList.Length > 0)
									{
										string[] tupleElements = StringTools.Split(tupleElementList, ',', false);
										argument = "(";
										for (int elementIndex = 0; elementIndex < tupleElements.Length; elementIndex++)
										{
											if (elementIndex > 0)
											{
												argument += ", ";
											}
											string element = tupleElements[elementIndex].Trim();
											int asIndex = StringTools.IndexOfWord(element, VbKeywords.As, 0, true);
											if (asIndex > -1)
											{
												string elementType = element.Substring(asIndex + VbKeywords.As.Length).TrimStart();
												string elementName = element.Substring(0, asIndex).TrimEnd();
												TypeArguments.ConvertArgument(ref elementType);
												argument = argument + elementType + " " + elementName;
												if (App.InferTypes)
												{
													TypeInferenceTracker.Register(elementType);
												}
											}
											else
											{
												TypeArguments.ConvertArgument(ref element);
												argument += element;
												if (App.InferTypes)
												{
													TypeInferenceTracker.Register(element);
												}
											}
										}
										argument += ")";
									}
								}
							}
							else
							{
								// A plain argument is converted to its C# type name. With
								// App.InferTypes, its leading identifier is registered for type
								// inference.
								TypeArguments.ConvertArgument(ref argument);
								if (App.InferTypes)
								{
									string argumentName = Identifiers.GetIdentifierOnRight(argument, 0);
									if (argumentName.Length > 0)
									{
										TypeInferenceTracker.Register(argumentName);
									}
								}
							}
							convertedArguments += argument;
						}
						// Example: "(Of String, List(Of Integer))" becomes "<" plus the two
						// converted arguments joined by ", " plus ">".
						typeArguments = "<" + convertedArguments + ">";
						if (memberAccess.Length > 0)
						{
							typeArguments = typeArguments + "." + memberAccess;
						}
						NormalizeTypeArguments(ref typeArguments);
					}
					// The whole Visual Basic group is removed in both modes. With removeOnly the
					// caller places typeArguments itself.
					csInstructions = csInstructions.Remove(ofIndex, typeArgumentLength);
					if (!removeOnly)
					{
						csInstructions = csInstructions.Insert(ofIndex, typeArguments);
					}
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Rewrites every Visual Basic keyword from VbToCSharpLiterals as its C# word.
	/// </summary>
	public static void ReplaceVbLiterals(ref string csInstructions)
	{
		foreach (string vbLiteral in VbToCSharpLiterals.Keys)
		{
			csInstructions = StringTools.ReplaceWord(csInstructions, vbLiteral, VbToCSharpLiterals[vbLiteral], true, true);
		}
	}

	/// <summary>
	/// The reverse of ReplaceVbLiterals: every C# word from the table goes back to its Visual Basic
	/// key.
	/// </summary>
	public static void RestoreVbLiterals(ref string csInstructions)
	{
		foreach (KeyValuePair<string, string> literal in VbToCSharpLiterals)
		{
			csInstructions = StringTools.ReplaceWord(csInstructions, literal.Value, literal.Key, true, true);
		}
	}

	/// <summary>
	/// Passes the text inside the first parenthesis pair to ArrayInitializer for the Boolean
	/// element type. The argument is replaced only when Convert reports that it converted it.
	/// </summary>
	public static void ConvertBooleanArrayArgument(ref string csInstructions)
	{
		int openParenIndex = csInstructions.IndexOf('(');
		int closeParenIndex = Brackets.IndexOfClosingBracket(csInstructions, openParenIndex);
		if (closeParenIndex > -1)
		{
			string argument = Brackets.GetInnerText(csInstructions, openParenIndex, closeParenIndex);
			ArrayInitializer initializer = new ArrayInitializer(TypeInference.TypeKindName(PrimitiveType.Boolean), "", "");
			// Only the argument text between the parentheses is replaced. The surrounding call
			// stays.
			if (initializer.Convert(ref argument, false))
			{
				csInstructions = StringFunctions.ReplaceAt(csInstructions, openParenIndex + 1, closeParenIndex - openParenIndex - 1, argument);
			}
		}
	}

	/// <summary>
	/// Decides whether a field's initializer must move to the constructor, because C# field
	/// initializers cannot use instance members, and removes it from csInstructions when it moves.
	/// The value is first checked against the current type's members. A non-method member used in
	/// it, or a method with parameters whose matching call passes a ByRef or Out argument, moves
	/// the initializer, and the caller records the move. Next, a value using this, base or another
	/// field's name moves through SymbolTable.AddConstructorInitialization, with a notification
	/// when that fails. WithEvents fields move when the option asks for it. Returns true when
	/// movedInitializer is set.
	/// </summary>
	public static bool MoveInitializerToConstructor(ref string csInstructions, bool withEvents, out string movedInitializer)
	{
		movedInitializer = "";
		// Everything after the first '=' is the initializer value.
		int equalsIndex = StringTools.IndexOfText(csInstructions, '=', 0);
		string value = csInstructions.Substring(equalsIndex + 1).Trim();
		bool usesInstanceMember = false;
		bool passesByReference = false;
		// The members come from SymbolTable.Current.GetMethods. A null list skips the member
		// checks.
		List<MemberRecord> members = SymbolTable.Current.GetMethods();
		if (members != null)
		{
			foreach (MemberRecord member in members)
			{
				// "new Name" creates a type with that name. It is not a use of the member.
				if (StringTools.IndexOfWord(value, "new " + member.Name, 0, false) > -1)
				{
					continue;
				}
				if (StringTools.IndexOfWord(value, member.Name, 0, false) > -1 || StringTools.IndexOfWord(value, "this." + member.Name, 0, false) > -1)
				{
					if (member.IsMethod)
					{
						// Methods without parameters are skipped. Only calls whose parameters
						// might take arguments by reference are checked.
						if (member.ParameterCount <= 0)
						{
							continue;
						}
						int callIndex = StringTools.IndexOfText(value, member.Name + "(", 0, false, true);
						if (callIndex <= -1 || !MethodMatcher.TryParseCall(value, member.Name, callIndex, member.IsExtensionMethod, out string callArguments, out int argumentsStart, out int argumentsEnd, out string remainder))
						{
							continue;
						}
						// The call must match the member's signature, as checked by MethodMatcher,
						// before its parameters are considered.
						if (!MethodMatcher.IsCallMatch(value, member.Name, callIndex, Scope.ClassLevel, member.IsMethod, member.IsStatic, member.IsReadOnly, member.ReturnType, callArguments, ConversionState.Current.GetCurrentTypeName(), member.IsExtensionMethod, false, CodeOrigin.UserCode, member.Parameters, false, false, false, member.DeclaringType != null && member.DeclaringType.IsGeneric))
						{
							continue;
						}
						// Any ByRef or Out parameter marks the call as passing arguments by
						// reference, and the member scan ends.
						foreach (ParameterRecord parameter in member.Parameters)
						{
							if (parameter.IsByRef || parameter.IsOut)
							{
								passesByReference = true;
								break;
							}
						}
						if (!passesByReference)
						{
							continue;
						}
						break;
					}
					// A non-method member named in the value marks an instance-member use, and the
					// scan ends.
					usesInstanceMember = true;
					break;
				}
			}
		}
		// For these two cases only the text is cut here. The caller records the deferred
		// initialization.
		if (usesInstanceMember || passesByReference)
		{
			movedInitializer = " = " + value;
			csInstructions = csInstructions.Substring(0, equalsIndex).TrimEnd();
		}
		if (!usesInstanceMember && !passesByReference)
		{
			bool referencesInstance = false;
			// Explicit this or base, or any known field name not used after new, means the value
			// reads instance state.
			if (StringTools.IndexOfWord(value, "this", 0, true) > -1 || StringTools.IndexOfWord(value, "base", 0, true) > -1)
			{
				referencesInstance = true;
			}
			else
			{
				List<string> fieldNames = SymbolTable.Current.GetFieldNames();
				if (fieldNames != null)
				{
					foreach (string fieldName in fieldNames)
					{
						if (StringTools.IndexOfWord(value, fieldName, 0, false) > -1 && StringTools.IndexOfWord(value, "new " + fieldName, 0, false) == -1)
						{
							referencesInstance = true;
							break;
						}
					}
				}
			}
			if (referencesInstance)
			{
				movedInitializer = " = " + value;
				string declaredName = DeclarationParser.GetDeclaredName(csInstructions);
				// The move succeeds only when the symbol table accepts the constructor assignment.
				// Otherwise the initializer stays in place and a notification explains why it is
				// invalid.
				if (SymbolTable.Current.AddConstructorInitialization(declaredName + movedInitializer))
				{
					csInstructions = csInstructions.Substring(0, equalsIndex).TrimEnd();
				}
				else
				{
					movedInitializer = "";
					NotificationHelper.ReportNotification(ConversionNotificationKey.InstanceFieldsCannotBeInitializedViaOtherInstanceFields);
				}
			}
			else if (withEvents && Options.Conversion.MoveInitializerToConstructor(DeclarationParser.GetDeclaredName(csInstructions)))
			{
				// A WithEvents field moves when Options.Conversion.MoveInitializerToConstructor
				// says so for its name, even without instance references.
				movedInitializer = " = " + value;
				SymbolTable.Current.AddConstructorInitialization(DeclarationParser.GetDeclaredName(csInstructions) + movedInitializer);
				csInstructions = csInstructions.Substring(0, equalsIndex).TrimEnd();
			}
		}
		// A non-empty moved initializer, " = value", means the initializer has left the
		// declaration.
		return movedInitializer.Length > 0;
	}
}
