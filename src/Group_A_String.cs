/*
 * Rewrites calls to the Microsoft.VisualBasic.Strings functions in one piece of converted code
 * into .NET string operations, with some C++ spellings chosen by App.TargetLanguage. Convert is
 * the main entry point. It returns early when the text cannot hold a qualified call, then runs the
 * converters in a fixed order, most of them only when their ConversionOptions flag is set, each
 * editing the same code string through ref. Most converters scan backward for the qualified call
 * text, read and split its arguments with ParenHelper and StringHelper, use TypeInference to pick
 * an output form, and splice the replacement in place; some only rename the call to a helper
 * class. ConvertMidStatement, ConvertStrReverse and ConvertLSetRSet are separate public entry
 * points that Convert does not call, and every loop here stops when App.Cancel is set.
 */
using System;

/// <summary>
/// This class provides replacements for VB strings functions that are not supported at all
/// or in the same manner by C#.
/// </summary>
internal static class Group_A_String
{
	public static void Convert(ref string code)
	{
		// Cheap early exits: text with no '(' or no '.' cannot hold a qualified call such as
		// Microsoft.VisualBasic.Strings.Len(x), so it is returned untouched before any search
		// runs.
		if (code.IndexOf('(') == -1)
		{
			return;
		}

		if (code.IndexOf('.') == -1)
		{
			return;
		}

		// The length test skips the namespace search for text shorter than the namespace itself.
		// Only text that contains the namespace somewhere goes on to the per-function converters
		// below.
		if (code.Length < "Microsoft.VisualBasic.Strings".Length || StringHelper.IndexOf(code, "Microsoft.VisualBasic.Strings", 0, false, false) == -1)
		{
			return;
		}

		// Each function is converted only when its box of the Microsoft.VisualBasic Namespace
		// Options is ticked; an unticked one stays a call of the Visual Basic library.
		// Trim, LTrim and RTrim pass only the space character, which keeps them to spaces rather
		// than all whitespace. Trim is handled after LTrim and RTrim.
		if (ConversionOptions.ConvertLTrim)
			MethodReplacer.ReplaceWithInstanceMethod(ref code, "LTrim", "Strings", "TrimStart(' ')", VBVarTypes.String, "System.Convert.ToString");
		if (ConversionOptions.ConvertRTrim)
			MethodReplacer.ReplaceWithInstanceMethod(ref code, "RTrim", "Strings", "TrimEnd(' ')", VBVarTypes.String, "System.Convert.ToString");
		if (ConversionOptions.ConvertTrim)
			MethodReplacer.ReplaceWithInstanceMethod(ref code, "Trim", "Strings", "Trim(' ')", VBVarTypes.String, "System.Convert.ToString");

		// Each converter below takes code by ref and rewrites it in place, so later converters see
		// the output of earlier ones. Their bool results are not read here. Every search text ends
		// in '(', so a search for InStr( does not match InStrRev(, and Chr( does not match ChrW(.
		if (ConversionOptions.ConvertSpace)
			ConvertSpace(ref code);
		if (ConversionOptions.ConvertLCase)
			VisualBasic_String_Methods_With_CharType_Arg(ref code, "LCase");
		if (ConversionOptions.ConvertUCase)
			VisualBasic_String_Methods_With_CharType_Arg(ref code, "UCase");
		if (ConversionOptions.ConvertLen)
			ConvertLen(ref code);
		if (ConversionOptions.ConvertChrW)
			VisualBasic_String_Methods_With_Integer_Arg(ref code, "ChrW");
		// Chr is converted with no option check. The converter itself limits the rewrite to
		// integer literals from 0 to 127 and leaves every other Chr call in place.
		VisualBasic_String_Methods_With_Integer_Arg(ref code, "Chr");
		if (ConversionOptions.ConvertMid)
			ConvertMid(ref code);
		if (ConversionOptions.ConvertLeft)
			ConvertLeft(ref code);
		if (ConversionOptions.ConvertRight)
			ConvertRight(ref code);
		if (ConversionOptions.ConvertStrComp)
			ConvertStrComp(ref code);
		if (ConversionOptions.ConvertStrDup)
			ConvertStrDup(ref code);
		if (ConversionOptions.ConvertGetChar)
			ConvertGetChar(ref code);
		if (ConversionOptions.ConvertInStr)
			ConvertInStr(ref code);
		if (ConversionOptions.ConvertInStrRev)
			ConvertInStrRev(ref code);
		if (ConversionOptions.ConvertSplit)
			ConvertSplit(ref code);
		if (ConversionOptions.ConvertFormat)
			ConvertFormat(ref code);
		if (ConversionOptions.ConvertJoin)
			ConvertJoin(ref code);
		if (ConversionOptions.ConvertFormatCurrency)
			ConvertFormatCurrency(ref code);
		if (ConversionOptions.ConvertFormatDateTime)
			ConvertFormatDateTime(ref code);
		if (ConversionOptions.ConvertFormatNumber)
			ConvertFormatNumber(ref code);
		if (ConversionOptions.ConvertReplace)
			ConvertReplace(ref code);
		if (ConversionOptions.ConvertAscW)
			ConvertAsc(ref code, "AscW");
	}


/// <summary>
/// Converting the following VB methods:
///     LCase()
///     UCase()
/// </summary>
	private static void VisualBasic_String_Methods_With_CharType_Arg(ref string code, string methodName)
	{
		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		string NamespaceAndMethodName = VBNamespace + "." + methodName;
		// Each match is searched for before NextIndex - 1, and rewrites happen at or after the
		// match, so the unscanned text in front keeps its indexes. In a nested call such as
		// UCase(LCase(s)) the inner call is converted first, so the outer call sees already
		// converted text as its argument.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			string Arg = ParenHelper.GetParenContents(code, OpenParenIndex, BracketKind.Round).Trim();
			// An empty argument list, as in LCase(), is left as it is, and the backward search
			// goes on in front of it.
			if (Arg.Length != 0)
			{
				bool IsSimpleExpression;
				if (ExpressionParser.IsComplexExpression(Arg))
				{
					IsSimpleExpression = false;
				}
				else
				{
					IsSimpleExpression = true;
				}

				// Type inference runs on the trimmed argument text; a Char result selects the
				// static Char methods below.
				VBVarTypes ArgType = TypeInference.GetExpressionType(Arg);
				int CloseIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);

				// Only the name is swapped here, so Microsoft.VisualBasic.Strings.UCase(c) becomes
				// Char.ToUpper(c) with the argument text untouched.
				if (ArgType == VBVarTypes.Char)
				{
					if (NamespaceAndMethodName == "Microsoft.VisualBasic.Strings.UCase")
					{
						StringHelper.Replace(ref code, NextIndex, NamespaceAndMethodName.Length, "Char.ToUpper");
					}
					else if (NamespaceAndMethodName == "Microsoft.VisualBasic.Strings.LCase")
					{
						StringHelper.Replace(ref code, NextIndex, NamespaceAndMethodName.Length, "Char.ToLower");
					}
				}
				else
				{
					string TextCaseMethodName;
					if (NamespaceAndMethodName == "Microsoft.VisualBasic.Strings.UCase")
					{
						TextCaseMethodName = "ToUpper()";
					}
					else if (NamespaceAndMethodName == "Microsoft.VisualBasic.Strings.LCase")
					{
						TextCaseMethodName = "ToLower()";
					}
					else
					{
						TextCaseMethodName = "";
					}

					string TypeStr = "System.Convert.ToString";
					// A simple String argument, or one whose type is not inferred (None), is used
					// directly as the call target, so LCase(s) becomes s.ToLower(), or a
					// null-guarded form when the matching null-coalescing option is on. The
					// continue then skips the fallbacks below.
					if (IsSimpleExpression)
					{
						if (ArgType == VBVarTypes.String || ArgType == VBVarTypes.None)
						{
							if (methodName == "LCase" ? ConversionOptions.ConvertLCaseUsingNullCoalescing : ConversionOptions.ConvertUCaseUsingNullCoalescing)
							{
								if (NamespaceAndMethodName == "Microsoft.VisualBasic.Strings.LCase")
								{
									// For LCase the guard is written out as a conditional, so
									// LCase(s) becomes (s == null ? null : s.ToLower()). UCase
									// instead uses the form that ConversionOptions.ToNullSafe
									// builds for the argument.
									StringHelper.Replace(ref code, NextIndex, 1 + CloseIndex - NextIndex, "(" + Arg + " == null ? null : " + Arg + "." + TextCaseMethodName + ")");
								}
								else
								{
									StringHelper.Replace(ref code, NextIndex, 1 + CloseIndex - NextIndex, ConversionOptions.ToNullSafe(Arg, true) + "." + TextCaseMethodName);
								}
							}
							else
							{
								StringHelper.Replace(ref code, NextIndex, 1 + CloseIndex - NextIndex, Arg + "." + TextCaseMethodName);
							}
							continue;
						}
					}
					// Complex String arguments are parenthesised so the method applies to the
					// whole expression: UCase(a + b) becomes (a + b).ToUpper().
					if (ArgType == VBVarTypes.String)
					{
						StringHelper.Replace(ref code, NextIndex, 1 + CloseIndex - NextIndex, "(" + Arg + ")." + TextCaseMethodName);
					}
					else if (App.TargetLanguage == LanguageEnum.JavaCode && StringExtensions.EndsWith(TypeStr, '(')) //need to remove parenthesis if present (when From type is a type that requires parenthesis to call ToString).
					{
						TypeStr = TypeStr.TrimEnd(new char[]{'('});
						StringHelper.Replace(ref code, NextIndex, 1 + CloseIndex - NextIndex, TypeStr + "(" + Arg + ")." + TextCaseMethodName);
					}
					else if (StringExtensions.IndexOf(TypeStr, "Convert.To") > -1 || App.TargetLanguage == LanguageEnum.CPlusCode && StringExtensions.IndexOf(TypeStr, "Convert::To") > -1)
					{
						// With TypeStr set to System.Convert.ToString above, every non-String
						// argument that reaches this point is handled here. LCase(n) becomes
						// System.Convert.ToString(n).ToLower(), so values of other types are
						// turned into text before the case change.
						StringHelper.Replace(ref code, NextIndex, 1 + CloseIndex - NextIndex, TypeStr + "(" + Arg + ")." + TextCaseMethodName);
					}
					else
					{
						StringHelper.Replace(ref code, NextIndex, 1 + CloseIndex - NextIndex, "((" + TypeStr + ")(" + Arg + ")" + ")." + TextCaseMethodName);
					}
				}
			}
		} // end while
	}


/// <summary>
/// Converting the following VB method:
///     Join()
/// </summary>
	private static bool ConvertJoin(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".Join";

		// Join(arr) and Join(arr, sep) become string.Join(sep, arr). The two VB arguments are
		// swapped to match the .NET order, and a missing separator defaults to a single space, as
		// with VB's Join. Any other argument count leaves the call unconverted.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
			// An unmatched '(' stops the whole method and returns false, even when calls later in
			// the text were already rewritten; the rewritten text stays in code.
			if (CloseParenIndex == -1)
			{
				return false;
			}

			string Parameters = ParenHelper.GetParenContents(code, OpenParenIndex, CloseParenIndex).Trim();
			if (Parameters.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Parameters, ',', false);

				if (Arg.Length == 1 || Arg.Length == 2)
				{
					string StringArray = Arg[0].Trim();
					string Separator;
					if (Arg.Length == 2)
					{
						Separator = Arg[1].Trim();
					}
					else
					{
						Separator = "\" \"";
					}

					string Arguments = Separator + ", " + StringArray;
					// Only C# and C++ targets get a rewrite. For any other target language the
					// call text is left unchanged, and the flag below is still set.
					if (App.TargetLanguage == LanguageEnum.CSharpCode)
					{
						StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, "string.Join(" + Arguments + ")");
					}
					else if (App.TargetLanguage == LanguageEnum.CPlusCode)
					{
						StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, "String::Join(" + Arguments + ")");
					}

					AnySuccessfulConversions = true;
				}
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB methods:
///     ChrW()
///     Chr()
/// </summary>
	private static bool VisualBasic_String_Methods_With_Integer_Arg(ref string code, string methodName)
	{
		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		string NamespaceAndMethodName = VBNamespace + "." + methodName;

		bool AnySuccessfulConversions = false;

		// Unlike most converters here, this one scans forward. After each rewrite the search
		// resumes one character past the start of the match, which now holds the (char) cast, so a
		// rewritten call is not found again. A Chr call skipped by continue is passed over in the
		// same way.
		int StartMethodNameIndex = -1;
		while (code.Length > StartMethodNameIndex + 1 && (StartMethodNameIndex = StringHelper.IndexOfInCode(code, NamespaceAndMethodName + "(", StartMethodNameIndex + 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = StartMethodNameIndex + NamespaceAndMethodName.Length;
			int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
			if (CloseParenIndex == -1)
			{
				return false;
			}

			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, CloseParenIndex).Trim();
			if (Params.Length != 0)
			{
				// Chr becomes a cast only when its argument is an integer literal of at most 127,
				// the ASCII range. A variable or a larger literal leaves Chr(...) unchanged. ChrW
				// has no such limit.
				if (NamespaceAndMethodName == "Microsoft.VisualBasic.Strings.Chr")
				{
					if (!VBConversions.IsIntegerLiteral(Params))
					{
						continue;
					}
					UInt64 Value = VBConversions.ParseIntegerLiteral(Params);
					if (Value > 127)
					{
						continue;
					}
				}

				// When the call is directly followed by a member access, as in ChrW(x).ToString(),
				// the call gets an extra pair of parentheses so the cast does not bind to the
				// member call. The result is ((char)x).ToString().
				if (code.Length > CloseParenIndex + 1) // if more after closing paren
				{
					if (code[CloseParenIndex + 1] == '.') // if right after closing paren is a period
					{
						// The ')' goes in at CloseParenIndex, in front of the original ')', and
						// the '(' goes in before the name. All three indexes then move up by one,
						// so CloseParenIndex points at the inserted ')' and the original ')' stays
						// outside the replaced span, closing the new '('.
						code = code.Insert(CloseParenIndex, ")");
						code = code.Insert(StartMethodNameIndex, "(");
						++StartMethodNameIndex;
						++OpenParenIndex;
						++CloseParenIndex;
					}
				}

				// Identifiers and integer literals take a bare cast, (char)x or (char)65. Anything
				// else, such as i + 1, becomes (char)(i + 1) so the cast covers the whole
				// expression.
				if (Identifiers.IsSimpleIdentifier(Params) || VBConversions.IsIntegerLiteral(Params))
				{
					StringHelper.Replace(ref code, StartMethodNameIndex, 1 + CloseParenIndex - StartMethodNameIndex, "(char)" + Params);
				}
				else
				{
					StringHelper.Replace(ref code, StartMethodNameIndex, 1 + CloseParenIndex - StartMethodNameIndex, "(char)(" + Params + ")");
				}
				AnySuccessfulConversions = true;
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB method:
///     AscW()
/// </summary>
	private static bool ConvertAsc(ref string code, string methodName)
	{
		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		string NamespaceAndMethodName = VBNamespace + "." + methodName;

		// Each AscW call becomes System.Convert.ToInt32 with a char argument. The argument is
		// classified first. C++ targets always count as Char, and text patterns such as a leading
		// (char) cast, a trailing [0], CChar, ToChar, ToCharArray or a KeyChar ending also mark it
		// as Char without type inference.
		string ReplacementMethod = "System.Convert.ToInt32";

		bool AnySuccessfulConversions = false;

		int StartIndex_FoundMethod = code.Length;
		while (StartIndex_FoundMethod > 0 && (StartIndex_FoundMethod = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", StartIndex_FoundMethod - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = StartIndex_FoundMethod + NamespaceAndMethodName.Length;
			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, BracketKind.Round).Trim();
			if (Params.Length != 0)
			{
				VBVarTypes ArgType;
				bool IsSingleCharLiteral = false;
				if (App.TargetLanguage == LanguageEnum.CPlusCode)
				{
					ArgType = VBVarTypes.Char;
				}
				else if (StringExtensions.StartsWith(Params, "(char)") || StringExtensions.EndsWith(Params, "[0]") || StringHelper.IndexOf(Params, "CChar", 0, false, false) > -1 || StringHelper.IndexOf(Params, "ToCharArray", 0, false, false) > -1 || StringHelper.IndexOf(Params, "ToChar", 0, false, false) > -1 || StringHelper.EndsWith(Params, "KeyChar", false, false))
				{
					ArgType = VBVarTypes.Char;
				}
				else if (Params[0] == '"' && (Params.Length == 3 || Params.Length == 4 && char.ToUpper(Params[3]) == 'C'))
				{
					// A one-character string literal, "a", or char literal, "a"c, is recognised by
					// its leading quote and its total length of 3 or 4 characters.
					ArgType = VBVarTypes.String;
					IsSingleCharLiteral = true;
				}
				else
				{
					ArgType = TypeInference.GetExpressionType(Params);
				}

				// Only String or uninferred arguments are rewritten to a single char. A Char
				// argument keeps its text and only the method name changes below, so AscW(c)
				// becomes System.Convert.ToInt32(c).
				if (ArgType == VBVarTypes.String || ArgType == VBVarTypes.None)
				{
					string CharArg = "";
					bool Simplified = false;
					if (!IsSingleCharLiteral)
					{
						// A trailing Substring(index, 1) call is replaced by an indexer.
						if (StringExtensions.EndsWith(Params, ", 1)") || StringExtensions.EndsWith(Params, ",1)"))
						{
							// Trace for Params s.Substring(i, 1). FindOpenParen from the last ')'
							// finds the '(' after Substring. The text before it ends with the
							// identifier Substring, and SubstringIndex is the '.' in front of that
							// name, so CharArg becomes s[i]. A second argument other than 1, or a
							// method name other than Substring, leaves Simplified false.
							int SubstringOpenParenIndex = ParenHelper.FindOpenParen(Params, Params.Length - 1, BracketKind.Round);
							if (SubstringOpenParenIndex > -1)
							{
								string LastIdentifier = Identifiers.GetLastIdentifier(Params.Substring(0, SubstringOpenParenIndex));
								if (StringHelper.EndsWithIgnoreCase(LastIdentifier, "SUBSTRING"))
								{
									int SubstringIndex = StringHelper.LastIndexOf(Params, ".SUBSTRING", SubstringOpenParenIndex, false, false);
									int SubstringArgsOpenParenIndex = Params.IndexOf('(', SubstringIndex);
									if (SubstringArgsOpenParenIndex > -1)
									{
										string SubstringParams = ParenHelper.GetParenContents(Params, SubstringArgsOpenParenIndex, BracketKind.Round).Trim();
										if (SubstringParams.Length > 0)
										{
											string[] SubstringArg = StringHelper.SplitArgs(SubstringParams, ',', false);
											if (SubstringArg.Length == 2 && SubstringArg[1].Trim() == "1")
											{
												CharArg = Params.Substring(0, SubstringIndex) + "[" + SubstringArg[0].Trim() + "]";
												Simplified = true;
											}
										}
									}
								}
							}
						}
					}

					if (!Simplified)
					{
						// Fallbacks: a one-character literal is rebuilt as a char literal from its
						// second character, a String expression takes its first character with
						// [0], and an uninferred expression is passed through unchanged.
						if (IsSingleCharLiteral)
						{
							CharArg = "\"" + Params[1].ToString() + "\"c";
						}
						else if (ArgType == VBVarTypes.String)
						{
							CharArg = Params + "[0]";
						}
						else
						{
							CharArg = Params;
						}
					}

					// The argument text is replaced before the method name because it lies after
					// the name. Doing it the other way round would shift OpenParenIndex by the
					// difference in length between the old and new names.
					int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
					StringHelper.Replace(ref code, OpenParenIndex + 1, CloseParenIndex - OpenParenIndex - 1, CharArg);
				}

				StringHelper.Replace(ref code, StartIndex_FoundMethod, NamespaceAndMethodName.Length, ReplacementMethod);

				AnySuccessfulConversions = true;
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB method:
///     Len()
/// </summary>
	private static bool ConvertLen(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".Len";

		// Len calls are rewritten by argument type. Numeric values other than Decimal, and Char
		// values, become sizeof of their inferred type name. String and Object values become
		// .Length, complex expressions are cast to string before .Length, and other known types
		// stay Len calls.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
			if (CloseParenIndex == -1)
			{
				return false;
			}

			string Param = ParenHelper.GetParenContents(code, OpenParenIndex, CloseParenIndex).Trim();
			if (Param.Length != 0)
			{
				bool IsSimpleExpression;
				if (ExpressionParser.IsComplexExpression(Param))
				{
					IsSimpleExpression = false;
				}
				else
				{
					IsSimpleExpression = true;
				}

				if (IsSimpleExpression)
				{
					// A simple argument whose type name can be inferred is handled inside this
					// block. String literals and arguments with no inferable type name drop
					// through to the plain .Length rewrite further down.
					if (!StringHelper.IsStringLiteral(Param))
					{
						string ParamTypeName = TypeInference.GetExpressionTypeName(Param, true);
						if (ParamTypeName.Length > 0)
						{
							VBVarTypes ParamType = TypeInference.TypeFromName(ParamTypeName);
							// Decimal is kept out of the sizeof rewrite even though it is numeric.
							// It is neither String nor Object, so the continue below leaves such a
							// call as a Len call.
							if (TypeInference.IsNumericType(ParamType) && ParamType != VBVarTypes.Decimal || ParamType == VBVarTypes.Char)
							{
								StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, "sizeof(" + ParamTypeName + ")");
								AnySuccessfulConversions = true;
								continue;
							}

							if (ParamType != VBVarTypes.String && ParamType != VBVarTypes.Object)
							{
								continue;
							}

							// With ConvertLenUsingNullCoalescing set, the argument goes through
							// ConversionOptions.ToNullSafe before .Length is appended. Otherwise
							// Len(s) becomes s.Length directly.
							if (ConversionOptions.ConvertLenUsingNullCoalescing)
							{
								StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, ConversionOptions.ToNullSafe(Param, true) + ".Length");
							}
							else
							{
								StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, Param + ".Length");
							}
							AnySuccessfulConversions = true;
							continue;
						}
					}

					// The edits run from the end of the call toward its start, so each index still
					// points at the same text. Len(s) first becomes Len(s).Length, then
					// Len(s.Length once the ')' is removed, and finally s.Length once the name and
					// its '(' are cut.
					code = code.Insert(CloseParenIndex + 1, ".Length");
					code = code.Remove(CloseParenIndex, 1);
					code = code.Remove(NextIndex, NamespaceAndMethodName.Length + 1); // the "+ 1" is to include the open parenthesis
				}
				else
				{
					// A complex argument keeps its own parentheses. ').Length' is appended first,
					// then the name is replaced by '((string)', so Len(a + b) becomes ((string)(a
					// + b)).Length.
					code = code.Insert(CloseParenIndex + 1, ").Length");
					StringHelper.Replace(ref code, NextIndex, NamespaceAndMethodName.Length, "((string)");
				}
				AnySuccessfulConversions = true;
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB method:
///     GetChar()
/// </summary>
	private static bool ConvertGetChar(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".GetChar";

		// GetChar(s, i) becomes an indexer, s[...]. VB counts characters from 1 and the C# indexer
		// from 0, so the index goes through VBConversions.DecrementIndex. Calls without exactly
		// two arguments are left unchanged.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
			if (CloseParenIndex == -1)
			{
				return false;
			}

			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, CloseParenIndex).Trim();
			if (Params.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);

				if (Arg.Length == 2)
				{
					string StringExp = Arg[0].Trim();
					string Index = Arg[1].Trim();
					Index = VBConversions.DecrementIndex(Index);
					StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, StringExp + "[" + Index + "]");

					AnySuccessfulConversions = true;
				}
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB method:
///     StrDup()
/// </summary>
	private static bool ConvertStrDup(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".StrDup";

		// StrDup(n, c) becomes new string(c, n), matching the string(char, int) constructor, whose
		// count comes second. C++ targets get the String spelling. Only two-argument calls are
		// rewritten.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
			if (CloseParenIndex == -1)
			{
				return false;
			}

			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, CloseParenIndex).Trim();
			if (Params.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);

				if (Arg.Length == 2)
				{
					string replacement = Arg[1].Trim() + ", " + Arg[0].Trim();
					if (App.TargetLanguage == LanguageEnum.CPlusCode)
					{
						StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, "new String(" + replacement + ")");
					}
					else
					{
						StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, "new string(" + replacement + ")");
					}

					AnySuccessfulConversions = true;
				}
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB method:
///     StrComp()
/// </summary>
	private static bool ConvertStrComp(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".StrComp";

		// StrComp is mapped to a string comparison wrapped in System.Math.Sign, which folds the
		// comparison result to -1, 0 or 1, the values StrComp reports. Binary comparison uses
		// CompareOrdinal and text comparison uses OrdinalIgnoreCase.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
			if (CloseParenIndex == -1)
			{
				return false;
			}

			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, CloseParenIndex).Trim();
			if (Params.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);

				if (Arg.Length == 2 || Arg.Length == 3)
				{
					string Arg0 = Arg[0].Trim();
					string Arg1 = Arg[1].Trim();
					bool IsBinaryCompare;
					// A third argument ending in TEXT or BINARY selects the comparison. Any other
					// third argument, such as a variable, cannot be decided here, so the call is
					// skipped. With two arguments the project's Option Compare setting decides.
					if (Arg.Length == 3)
					{
						if (StringHelper.EndsWith(Arg[2].Trim(), "TEXT", true, false))
						{
							IsBinaryCompare = false;
						}
						else if (StringHelper.EndsWith(Arg[2].Trim(), "BINARY", true, false))
						{
							IsBinaryCompare = true;
						}
						else
						{
							continue; // can't convert so skip
						}
					}
					else
					{
						if (ProjectOptions.OptionCompareText)
						{
							IsBinaryCompare = false;
						}
						else
						{
							IsBinaryCompare = true;
						}
					}

					if (IsBinaryCompare)
					{
						StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, "System.Math.Sign(string.CompareOrdinal(" + Arg0 + ", " + Arg1 + "))");
					}
					else
					{
						StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, "System.Math.Sign(string.Compare(" + Arg0 + ", " + Arg1 + ", System.StringComparison.OrdinalIgnoreCase))");
					}

					AnySuccessfulConversions = true;
				}
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB method:
///     Space()
/// </summary>
	private static bool ConvertSpace(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".Space";

		// Space(n) becomes new string(' ', n). The qualified name and its '(' are replaced
		// together, and the original argument and ')' are kept. No argument check is made, so
		// every match is rewritten.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			// Only need to replace the method name text, because the method already accepts a single integer parameter.
			if (App.TargetLanguage == LanguageEnum.CPlusCode)
			{
				StringHelper.Replace(ref code, NextIndex, NamespaceAndMethodName.Length + 1, "new String(' ', "); // the "+ 1" is to include the open parenthesis
			}
			else
			{
				StringHelper.Replace(ref code, NextIndex, NamespaceAndMethodName.Length + 1, "new string(' ', "); // the "+ 1" is to include the open parenthesis
			}
			AnySuccessfulConversions = true;
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB method:
///     Right()
/// </summary>
	private static bool ConvertRight(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".Right";

		// Right(s, n) becomes s.Substring(s.Length - n). When ConvertRightUsingHelperMethod is on,
		// only the name is changed to the helper class's Right method and the arguments are kept.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, BracketKind.Round).Trim();
			if (Params.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);

				if (Arg.Length == 2)
				{
					if (ConversionOptions.ConvertRightUsingHelperMethod)
					{
						StringHelper.Replace(ref code, NextIndex, NamespaceAndMethodName.Length, HelperClasses.VBStringsClassName + ".Right");
						AnySuccessfulConversions = true;
					}
					else
					{
						string stringExp = Arg[0].Trim();
						string stringExpType = TypeInference.GetExpressionTypeName(stringExp, true);
						bool stringExpTypeIsString = TypeInference.TypeFromName(stringExpType) == VBVarTypes.String;

						string Length;
						// The length argument is parenthesised when it holds a binary operator, so
						// Right(s, a + b) yields s.Length - (a + b) rather than s.Length - a + b.
						if (ExpressionParser.ContainsBinaryOperator(Arg[1].Trim()))
						{
							Length = "(" + Arg[1].Trim() + ")";
						}
						else
						{
							Length = Arg[1].Trim();
						}

						string LengthStr = "";
						bool IsSimpleExpression = false;
						if (ExpressionParser.IsComplexExpression(stringExp))
						{
							if (stringExpTypeIsString)
							{
								if (ExpressionParser.ContainsBinaryOperator(stringExp))
								{
									LengthStr = "(" + stringExp + ").Length - " + Length;
								}
								else
								{
									LengthStr = stringExp + ".Length - " + Length;
								}
							}
							else
							{
								LengthStr = "System.Convert.ToString(" + stringExp + ").Length - " + Length;
							}
						}
						else
						{
							IsSimpleExpression = true;

							if (App.TargetLanguage == LanguageEnum.JavaCode)
							{
								LengthStr = stringExp + ".length() - " + Length;
							}
							else
							{
								string LengthExp = Arg[1].Trim();

								// Shortcut for a length written relative to the same string:
								// Right(s, s.Length - 2) yields s.Substring(2) instead of
								// s.Substring(s.Length - (s.Length - 2)). A parenthesised offset,
								// as in s.Length - (a + b), gives Substring(a + b). An offset with
								// a bare operator falls back to the general form.
								bool Parsed = false;
								if (StringExtensions.StartsWith(LengthExp, stringExp + ".Length"))
								{
									int Startndex = stringExp.Length + ".Length".Length;
									string Offset = LengthExp.Substring(Startndex).Trim();
									if (StringExtensions.StartsWith(Offset, '-'))
									{
										char[] charsToTim = new char[]{'-', ' '};
										Offset = Offset.TrimStart(charsToTim);
										if (ExpressionParser.IsParenthesized(Offset))
										{
											LengthStr = Offset.Substring(1, Offset.Length - 2).Trim();
											Parsed = true;
										}
										else if (!ExpressionParser.ContainsBinaryOperator(Offset))
										{
											LengthStr = Offset;
											Parsed = true;
										}
									}
								}

								if (!Parsed)
								{
									LengthStr = stringExp + ".Length - " + Length;
								}
							}
						}

						// The close paren is looked up again here. The new text is inserted right
						// after it, and then the whole call span from NextIndex through the paren
						// is removed, which leaves the inserted text in the call's place.
						int CloseParenIndex2 = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
						if (IsSimpleExpression)
						{
							// A simple expression of String type, or one whose type cannot be
							// named, is used directly, while other named types get .ToString()
							// first. Complex expressions are parenthesised when they are String
							// and otherwise passed through System.Convert.ToString.
							if (stringExpTypeIsString || stringExpType.Length == 0)
							{
								code = code.Insert(CloseParenIndex2 + 1, stringExp + ".Substring(" + LengthStr + ")");
							}
							else
							{
								code = code.Insert(CloseParenIndex2 + 1, stringExp + ".ToString().Substring(" + LengthStr + ")");
							}
						}
						else
						{
							if (stringExpTypeIsString)
							{
								code = code.Insert(CloseParenIndex2 + 1, "(" + stringExp + ").Substring(" + LengthStr + ")");
							}
							else
							{
								code = code.Insert(CloseParenIndex2 + 1, "System.Convert.ToString(" + stringExp + ").Substring(" + LengthStr + ")");
							}
						}

						code = code.Remove(NextIndex, 1 + CloseParenIndex2 - NextIndex);
						AnySuccessfulConversions = true;
					}
				}
			}
		} // end while

		return AnySuccessfulConversions;
	}

/// <summary>
/// Converting the following VB method:
///     Left()
/// </summary>
	private static bool ConvertLeft(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".Left";

		// Left(s, n) becomes s.Substring(0, n), or a call to the helper class's Left when
		// ConvertLeftUsingHelperMethod is set. The length stands alone as the second Substring
		// argument, so it needs no parentheses.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
			if (CloseParenIndex == -1)
			{
				return false;
			}

			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, CloseParenIndex).Trim();
			if (Params.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);

				if (Arg.Length == 2)
				{
					if (ConversionOptions.ConvertLeftUsingHelperMethod)
					{
						StringHelper.Replace(ref code, NextIndex, NamespaceAndMethodName.Length, HelperClasses.VBStringsClassName + ".Left");
						AnySuccessfulConversions = true;
					}
					else
					{
						string stringExp = Arg[0].Trim();
						string Length = Arg[1].Trim();

						string stringExpType = TypeInference.GetExpressionTypeName(stringExp, true);
						bool stringExpTypeIsString = TypeInference.TypeFromName(stringExpType) == VBVarTypes.String;

						bool IsSimpleExpression;
						if (ExpressionParser.IsComplexExpression(stringExp))
						{
							IsSimpleExpression = false;
						}
						else
						{
							IsSimpleExpression = true;
						}

						if (IsSimpleExpression)
						{
							if (stringExpTypeIsString || stringExpType.Length == 0)
							{
								code = code.Insert(CloseParenIndex + 1, stringExp + ".Substring(0, " + Length + ")");
							}
							else
							{
								code = code.Insert(CloseParenIndex + 1, stringExp + ".ToString().Substring(0, " + Length + ")");
							}
						}
						else
						{
							if (stringExpTypeIsString)
							{
								code = code.Insert(CloseParenIndex + 1, "(" + stringExp + ").Substring(0, " + Length + ")");
							}
							else
							{
								// A complex expression not known to be String is cast, so Left(a +
								// b, 2) with an unknown type becomes ((string)(a +
								// b)).Substring(0, 2).
								code = code.Insert(CloseParenIndex + 1, "((string)(" + stringExp + ")).Substring(0, " + Length + ")");
							}
						}

						code = code.Remove(NextIndex, 1 + CloseParenIndex - NextIndex);
						AnySuccessfulConversions = true;
					}
				}
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB method:
///     Format()
/// </summary>
	private static bool ConvertFormat(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".Format";

		// Format(value, style) becomes value.ToString(fmt) when the style is a string literal.
		// VB's named formats are mapped to .NET standard format strings, and any other literal,
		// such as "0.00", is passed through as a custom format. A non-literal style, or an
		// argument count other than two, leaves the call unchanged.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, BracketKind.Round).Trim();
			if (Params.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);

				if (Arg.Length == 2)
				{
					string Expression = Arg[0].Trim();
					string FormatStatement = Arg[1].Trim();

					string stringToAppend = "";
					if (StringHelper.IsStringLiteral(FormatStatement))
					{
						switch (FormatStatement.Substring(1, FormatStatement.Length - 2))
						{
							// These styles have no mapping here. stringToAppend stays empty, so
							// the Format call is left unconverted.
							case "P":
							case "p":
							case "Percent":
							case "Yes/No":
							case "True/False":
							case "On/Off":
								stringToAppend = "";
								break;
							case "Currency":
								stringToAppend = "C";
								break;
							case "Scientific":
								stringToAppend = "E2";
								break;
							case "Fixed":
								stringToAppend = "F";
								break;
							case "General Number":
								stringToAppend = "G";
								break;
							case "Standard":
								stringToAppend = "N";
								break;
							case "General Date":
								stringToAppend = "G";
								break;
							case "Long Date":
								stringToAppend = "D";
								break;
							case "Short Date":
								stringToAppend = "d";
								break;
							case "Long Time":
								stringToAppend = "T";
								break;
							case "Short Time":
								stringToAppend = "t";
								break;
                            default:
                                stringToAppend = FormatStatement.Substring(1, FormatStatement.Length - 2);
                                break;
						}
					}

					// Trace: Format(x, "Standard") maps to N, gets its quotes back below, and
					// becomes x.ToString("N"). A complex expression is parenthesised, as in (a *
					// b).ToString("N").
					if (stringToAppend.Length > 0)
					{
						bool IsSimpleExpression;
						if (ExpressionParser.IsComplexExpression(Expression))
						{
							IsSimpleExpression = false;
						}
						else
						{
							IsSimpleExpression = true;
						}

						stringToAppend = "\"" + stringToAppend + "\"";
						int CloseParenIndex2 = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
						if (IsSimpleExpression)
						{
							code = code.Insert(CloseParenIndex2 + 1, Expression + ".ToString(" + stringToAppend + ")");
						}
						else
						{
							code = code.Insert(CloseParenIndex2 + 1, "(" + Expression + ").ToString(" + stringToAppend + ")");
						}

						code = code.Remove(NextIndex, 1 + CloseParenIndex2 - NextIndex);
						AnySuccessfulConversions = true;
					}
				}
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB method:
///     FormatDateTime()
/// </summary>
    private static void ConvertFormatDateTime(ref string code)
	{
		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".FormatDateTime";

		// FormatDateTime(d) and FormatDateTime(d, style) become d.ToString(fmt). The style is
		// matched by the end of its text, so DateFormat.LongDate and longer qualified forms both
		// map to "D". ShortTime uses the custom pattern HH:mm. Calls with more than two arguments
		// are skipped.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
			if (CloseParenIndex == -1)
			{
				return;
			}

			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, CloseParenIndex).Trim();
			if (Params.Length != 0)
			{
				string formatStr = "";
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);
				if (Arg.Length == 1) //default format is General date
				{
					formatStr = "G";
				}
				else if (Arg.Length == 2) // if a format string was provided, use it
				{
					string FormatValueStr = Arg[1].Trim();

					if (StringExtensions.EndsWith(FormatValueStr, ".GeneralDate"))
					{
						formatStr = "G";
					}
					else if (StringExtensions.EndsWith(FormatValueStr, ".LongDate"))
					{
						formatStr = "D";
					}
					else if (StringExtensions.EndsWith(FormatValueStr, ".ShortDate"))
					{
						formatStr = "d";
					}
					else if (StringExtensions.EndsWith(FormatValueStr, ".LongTime"))
					{
						formatStr = "T";
					}
					else if (StringExtensions.EndsWith(FormatValueStr, ".ShortTime"))
					{
						formatStr = "HH:mm";
					}
				}
				else
				{
					continue;
				}

				StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, Arg[0].Trim() + ".ToString(\"" + formatStr + "\")");
			}
		} // end while
	}


/// <summary>
/// Converting the following VB method:
///     FormatCurrency()
/// </summary>
	private static bool ConvertFormatCurrency(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".FormatCurrency";

		// Only a one-argument call on a non-literal expression is rewritten: to
		// string.Format("{0:C}", x) for C#, or to String::Format for any other target. Literal
		// arguments and calls that use the optional VB arguments are left unchanged.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
			if (CloseParenIndex == -1)
			{
				return false;
			}

			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, CloseParenIndex).Trim();
			if (Params.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);

				if (Arg.Length == 1)
				{
					string Expression = Arg[0].Trim();
					if (!TypeInference.IsLiteral(Expression))
					{
						if (App.TargetLanguage == LanguageEnum.CSharpCode)
						{
							StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, "string.Format(\"{0:C}\", " + Expression + ")");
						}
						else
						{
							StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, "String::Format(\"{0:C}\", " + Expression + ")");
						}
						AnySuccessfulConversions = true;
					}
				}
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB method:
///     FormatNumber()
/// </summary>
	private static bool ConvertFormatNumber(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".FormatNumber";

		// FormatNumber(x) becomes string.Format("{0:N}", x) and FormatNumber(x, 2) becomes
		// string.Format("{0:N2}", x). The digit count is spliced into the format text, so it must
		// be an integer literal; a variable count skips the call. Literal values and calls with
		// more than two arguments are not rewritten.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
			if (CloseParenIndex == -1)
			{
				return false;
			}

			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, CloseParenIndex).Trim();
			if (Params.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);

				if (Arg.Length <= 2) // if 1 or 2 arguments
				{
					string Expression = Arg[0].Trim();
					if (!TypeInference.IsLiteral(Expression))
					{
						string formatStr;
						if (Arg.Length == 1)
						{
							formatStr = "\"{0:N}\"";
						}
						else
						{
							string numDigitsAfterDecimal = Arg[1].Trim();

							if (!VBConversions.IsIntegerLiteral(numDigitsAfterDecimal))
							{
								continue;
							}
							else
							{
								formatStr = "\"{0:N" + numDigitsAfterDecimal + "}\"";
							}
						}

						if (App.TargetLanguage == LanguageEnum.CSharpCode)
						{
							StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, "string.Format(" + formatStr + ", " + Expression + ")");
						}
						else
						{
							StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex - NextIndex, "String::Format(" + formatStr + ", " + Expression + ")");
						}
						AnySuccessfulConversions = true;
					}
				}
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB method:
///     Mid()
/// </summary>
	private static bool ConvertMid(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".Mid";

		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
			// A Mid call followed by a single '=' is the Mid statement that assigns into a string,
			// and this method leaves it alone. A following '==' is a comparison, so that call is
			// still converted.
			if (CloseParenIndex + 1 < code.Length && !StringExtensions.StartsWith(code.Substring(CloseParenIndex + 1).TrimStart(new char[0]), "==") && StringExtensions.StartsWith(code.Substring(CloseParenIndex + 1).TrimStart(new char[0]), '=')) //ignore case where Mid() is being used to replace a character in a string
			{
				continue;
			}

			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, CloseParenIndex).Trim();
			if (Params.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);

				// At least two arguments are needed: the string and a start. Mid(s, 2) becomes
				// s.Substring(start) and Mid(s, 2, 3) becomes s.Substring(start, 3), where start
				// is the 1-based 2 passed through VBConversions.DecrementIndex for the 0-based
				// Substring.
				if (Arg.Length > 1)
				{
					if (ConversionOptions.ConvertMidUsingHelperMethod)
					{
						StringHelper.Replace(ref code, NextIndex, NamespaceAndMethodName.Length, HelperClasses.VBStringsClassName + ".Mid");
						AnySuccessfulConversions = true;
					}
					else
					{
						string StringExp = Arg[0].Trim();
						string StringExpType = TypeInference.GetExpressionTypeName(StringExp, true);
						bool stringExpTypeIsString = TypeInference.TypeFromName(StringExpType) == VBVarTypes.String;

						bool IsSimpleExpression;
						if (ExpressionParser.IsComplexExpression(StringExp))
						{
							IsSimpleExpression = false;
						}
						else
						{
							IsSimpleExpression = true;
						}

						string Start = VBConversions.DecrementIndex(Arg[1].Trim());

						// Here the call span is removed first and the replacement is inserted at
						// NextIndex. Both steps refer to the start of the call, so the order does
						// not move any index that is still used.
						code = code.Remove(NextIndex, 1 + CloseParenIndex - NextIndex);
						if (Arg.Length == 3)
						{
							string Length = Arg[2].Trim();

							if (IsSimpleExpression)
							{
								// A simple expression with a known non-String type gets
								// .ToString(), and an unknown type is treated as String. Complex
								// non-String expressions are cast as ((string)(expr)).
								if (!stringExpTypeIsString && StringExpType.Length > 0)
								{
									code = code.Insert(NextIndex, StringExp + ".ToString().Substring(" + Start + ", " + Length + ")");
								}
								else
								{
									code = code.Insert(NextIndex, StringExp + ".Substring(" + Start + ", " + Length + ")");
								}
							}
							else
							{
								if (stringExpTypeIsString)
								{
									code = code.Insert(NextIndex, "(" + StringExp + ").Substring(" + Start + ", " + Length + ")");
								}
								else
								{
									code = code.Insert(NextIndex, "((string)(" + StringExp + ")).Substring(" + Start + ", " + Length + ")");
								}
							}
						}
						else
						{
							if (IsSimpleExpression)
							{
								if (!stringExpTypeIsString && StringExpType.Length > 0)
								{
									code = code.Insert(NextIndex, StringExp + ".ToString().Substring(" + Start + ")");
								}
								else
								{
									code = code.Insert(NextIndex, StringExp + ".Substring(" + Start + ")");
								}
							}
							else
							{
								if (stringExpTypeIsString)
								{
									code = code.Insert(NextIndex, "(" + StringExp + ").Substring(" + Start + ")");
								}
								else
								{
									code = code.Insert(NextIndex, "((string)(" + StringExp + ")).Substring(" + Start + ")");
								}
							}
						}

						AnySuccessfulConversions = true;
					}
				}
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB method:
///     Replace()
/// </summary>
	private static bool ConvertReplace(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".Replace";

		// Replace(expr, find, repl) becomes expr.Replace(find, repl). The optional Start, Count
		// and Compare arguments are accepted only when they leave the result unchanged (a Start of
		// 1, a Count of -1, binary comparison), and in that case they are dropped.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
			if (CloseParenIndex == -1)
			{
				return false;
			}

			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, CloseParenIndex).Trim();
			if (Params.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);

				if (Arg.Length == 4)
				{
					// A fourth argument that is positional, or named Start:=, is the start
					// position. Any value other than 1 sets a conversion warning and skips the
					// call, since .NET's string.Replace takes no start position.
					if (StringExtensions.IndexOf(Arg[3], ":=") == -1 || StringExtensions.IndexOf(Arg[3], "Start:=") > -1)
					{
						if (!IsStart1(Arg[3]))
						{
							ConversionWarnings.SetWarningIfInProject(ResourceIndexes.VBNamespaceReplaceHasStartParameterGreaterThanOne);
							continue;
						}
					}
				}
				// Accepted shapes: three arguments; four where the fourth is binary comparison,
				// Start 1 or Count -1; five where a blank or default Start or Count is followed by
				// Count -1 or binary comparison; six with blank or default Start and Count and
				// binary comparison. Any other shape stays a VB call.
				if (Arg.Length == 3 || (Arg.Length == 4 && IsReplaceCompareMethod(Arg[3])) || (Arg.Length == 4 && IsStart1(Arg[3])) || (Arg.Length == 4 && IsCount_Minus1(Arg[3])) || (Arg.Length == 5 && ((Arg[3].Trim().Length == 0 || IsStart1(Arg[3])) && IsCount_Minus1(Arg[4]))) || (Arg.Length == 5 && ((Arg[3].Trim().Length == 0 || IsStart1(Arg[3])) && IsReplaceCompareMethod(Arg[4]))) || (Arg.Length == 5 && ((Arg[3].Trim().Length == 0 || IsCount_Minus1(Arg[3])) && IsReplaceCompareMethod(Arg[4]))) || (Arg.Length == 6 && (Arg[3].Trim().Length == 0 || IsStart1(Arg[3])) && (Arg[4].Trim().Length == 0 || IsCount_Minus1(Arg[4])) && IsReplaceCompareMethod(Arg[5])))
				{
					if (ConversionOptions.ConvertReplaceUsingHelperMethod)
					{
						// The helper path trims the argument list to the first three before
						// renaming. The list is replaced first because it lies after the name, and
						// renaming first would shift OpenParenIndex and CloseParenIndex.
						if (Arg.Length > 3)
						{
							StringHelper.Replace(ref code, OpenParenIndex + 1, CloseParenIndex - OpenParenIndex - 1, Arg[0].Trim() + ", " + Arg[1].Trim() + ", " + Arg[2].Trim());
						}

						StringHelper.Replace(ref code, NextIndex, NamespaceAndMethodName.Length, HelperClasses.VBStringsClassName + ".Replace");
						AnySuccessfulConversions = true;
					}
					else
					{
					    string Expression = Arg[0].Trim();
						string Find = Arg[1].Trim();
						string Replacement = Arg[2].Trim();

						string ExpressionType = TypeInference.GetExpressionTypeName(Expression, true);
						bool ExpIsString = TypeInference.TypeFromName(ExpressionType) == VBVarTypes.String;
						bool IsSimpleExpression;
						if (ExpressionParser.IsComplexExpression(Expression))
						{
							IsSimpleExpression = false;
						}
						else
						{
							IsSimpleExpression = true;
						}

						if (IsSimpleExpression)
						{
							if (ExpIsString || ExpressionType.Length == 0)
							{
								code = code.Insert(CloseParenIndex + 1, Expression + ".Replace(" + Find + ", " + Replacement + ")");
							}
							else
							{
								code = code.Insert(CloseParenIndex + 1, Expression + ".ToString().Replace(" + Find + ", " + Replacement + ")");
							}
						}
						else
						{
							if (ExpIsString)
							{
								code = code.Insert(CloseParenIndex + 1, "(" + Expression + ").Replace(" + Find + ", " + Replacement + ")");
							}
							else
							{
								code = code.Insert(CloseParenIndex + 1, "((string)(" + Expression + ")).Replace(" + Find + ", " + Replacement + ")");
							}
						}

						code = code.Remove(NextIndex, 1 + CloseParenIndex - NextIndex);
						AnySuccessfulConversions = true;
					}
				}
			}
		} // end while

		return AnySuccessfulConversions;
	}

	/// <summary>
	/// True when the argument text contains CompareMethod.Binary or vbBinaryCompare anywhere, so a
	/// named Compare:=CompareMethod.Binary also matches.
	/// </summary>
	private static bool IsReplaceCompareMethod(string arg)
	{
		return StringExtensions.IndexOf(arg, "CompareMethod.Binary") > -1 || StringExtensions.IndexOf(arg, "vbBinaryCompare") > -1;
	}
	/// <summary>
	/// Exact text match after Trim: 1 or Start:=1. A spaced form such as Start := 1 does not match.
	/// </summary>
	private static bool IsStart1(string arg)
	{
		return arg.Trim() == "1" || arg.Trim() == "Start:=1";
	}
	/// <summary>
	/// Same rule for the count: only -1 or Count:=-1 match.
	/// </summary>
	private static bool IsCount_Minus1(string arg)
	{
		return arg.Trim() == "-1" || arg.Trim() == "Count:=-1";
	}
/// <summary>
/// Converting the following VB methods:
///     InStr()
/// </summary>
	private static bool ConvertInStr(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".InStr";

		// InStr becomes IndexOf plus 1, which matches VB's 1-based result. A miss gives -1 + 1 =
		// 0, and a match at the first character gives 0 + 1 = 1. A VB start position is made
		// 0-based through DecrementIndex and is left out when it is the default "0".
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, BracketKind.Round).Trim();
			if (Params.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);
				string Start = "";
				string Expression = "";
				string Find = "";
				bool CompareText = false;

				// The argument layout is worked out from the count. Two arguments are (string,
				// find) and four are (start, string, find, compare). Three are (string, find,
				// compare) when the third ends in a compare keyword, and (start, string, find)
				// otherwise. A compare argument that does not end in BINARY or VBBINARYCOMPARE
				// counts as text comparison.
				if (Arg.Length >= 2 && Arg.Length <= 4)
				{
					if (Arg.Length == 2)
					{
						Start = "0";
						Expression = Arg[0].Trim();
						Find = Arg[1].Trim();
						CompareText = false;
					}
					else if (Arg.Length == 4)
					{
						Start = VBConversions.DecrementIndex(Arg[0]);
						Expression = Arg[1].Trim();
						Find = Arg[2].Trim();
						if (StringHelper.EndsWith(Arg[3].Trim(), "BINARY", true, false) || StringHelper.EndsWith(Arg[3].Trim(), "VBBINARYCOMPARE", true, false))
						{
							CompareText = false;
						}
						else
						{
							CompareText = true;
						}
					}
					else if (Arg.Length == 3)
					{
						if (StringHelper.EndsWith(Arg[2].Trim(), "BINARY", true, false) || StringHelper.EndsWith(Arg[2].Trim(), "VBBINARYCOMPARE", true, false) || StringHelper.EndsWith(Arg[2].Trim(), "TEXT", true, false) || StringHelper.EndsWith(Arg[2].Trim(), "VBTEXTCOMPARE", true, false))
						{
							Start = "0";
							Expression = Arg[0].Trim();
							Find = Arg[1].Trim();
							if (StringHelper.EndsWith(Arg[2].Trim(), "BINARY", true, false) || StringHelper.EndsWith(Arg[2].Trim(), "VBBINARYCOMPARE", true, false))
							{
								CompareText = false;
							}
							else
							{
								CompareText = true;
							}
						}
						else
						{
							Start = VBConversions.DecrementIndex(Arg[0]);
							Expression = Arg[1].Trim();
							Find = Arg[2].Trim();
							CompareText = false;
						}
					}

					string ExpressionType = TypeInference.GetExpressionTypeName(Expression, true);
					bool ExpIsString = TypeInference.TypeFromName(ExpressionType) == VBVarTypes.String;
					string ToStringIfNeeded;
					if (ExpIsString || ExpressionType.Length == 0)
					{
						ToStringIfNeeded = Expression;
					}
					else
					{
						ToStringIfNeeded = Expression + ".ToString()";
					}

					string tempMethodName;
					// For targets other than C#, a text comparison also upper-cases both the
					// searched string and the search text, parenthesising complex ones so the call
					// applies to the whole expression.
					if (CompareText && App.TargetLanguage != LanguageEnum.CSharpCode)
					{
						tempMethodName = "ToUpper()";
						if (ExpressionParser.IsComplexExpression(ToStringIfNeeded))
						{
							ToStringIfNeeded = "(" + ToStringIfNeeded + ")." + tempMethodName;
						}
						else
						{
							ToStringIfNeeded = ToStringIfNeeded + "." + tempMethodName;
						}

						if (ExpressionParser.IsComplexExpression(Find))
						{
							Find = "(" + Find + ")." + tempMethodName;
						}
						else
						{
							Find = Find + "." + tempMethodName;
						}
					}

					int CloseParenIndex2 = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);

					// Put parenthesis around the converted expression, while removing any already existing since they will no longer be needed, depending on situation.
					bool NeedParen = NeedParenAroundInStr(code, NextIndex, CloseParenIndex2);

					// The four output forms differ only in null handling and in the
					// OrdinalIgnoreCase argument. Trace: InStr(s, t) in C# with no options has
					// Start "0", which is omitted, giving s.IndexOf(t) + 1.
					string Converted;
					if (CompareText)
					{
						if (ConversionOptions.ConvertInStrUsingNullCoalescing)
						{
							Converted = (NeedParen ? "(" : "") + ConversionOptions.ToNullSafe(ToStringIfNeeded, true) + ".IndexOf(" + Find + (Start == "0" ? "" : ", " + Start) + ", System.StringComparison.OrdinalIgnoreCase) + 1" + (NeedParen ? ")" : "");
						}
						else
						{
							Converted = (NeedParen ? "(" : "") + ToStringIfNeeded + ".IndexOf(" + Find + (Start == "0" ? "" : ", " + Start) + ", System.StringComparison.OrdinalIgnoreCase) + 1" + (NeedParen ? ")" : "");
						}
					}
					else
					{
						if (ConversionOptions.ConvertInStrUsingNullCoalescing)
						{
							Converted = (NeedParen ? "(" : "") + ConversionOptions.ToNullSafe(ToStringIfNeeded, true) + ".IndexOf(" + Find + (Start == "0" ? "" : ", " + Start) + ") + 1" + (NeedParen ? ")" : "");
						}
						else
						{
							Converted = (NeedParen ? "(" : "") + ToStringIfNeeded + ".IndexOf(" + Find + (Start == "0" ? "" : ", " + Start) + ") + 1" + (NeedParen ? ")" : "");
						}
					}

					StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex2 - NextIndex, Converted);
					// When the result was wrapped, any copy of the converted text that already sat
					// in its own parentheses loses one pair. code.Replace acts on the whole text,
					// so (InStr(s, t)) ends as (s.IndexOf(t) + 1) without doubled parentheses.
					if (NeedParen)
					{
						code = code.Replace("(" + Converted + ")", Converted);
					}
					AnySuccessfulConversions = true;
				}
			}
		} // end while

		// A VB idiom such as InStr(s, t) - 1 turns into s.IndexOf(t) + 1 - 1. Removing ' + 1 - 1'
		// leaves plain s.IndexOf(t). This runs only when something was converted.
		if (AnySuccessfulConversions)
		{
			StringHelper.Replace(ref code, " + 1 - 1", "", true, false, true);
		}

		return AnySuccessfulConversions;
	}

/// <summary>
/// Converting the following VB methods:
///     InStrRev()
/// </summary>
	private static bool ConvertInStrRev(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".InStrRev";

		// InStrRev becomes LastIndexOf plus 1. The arguments are (string, find[, start[,
		// compare]]). A start of -1, or no start, searches the whole string and omits the start
		// argument; any other start is made 0-based through DecrementIndex.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, BracketKind.Round).Trim();
			if (Params.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);
				if (Arg.Length >= 2 && Arg.Length <= 4)
				{
					bool CompareText = false;
					string Start = "";
					string Expression = Arg[0].Trim();
					string Find = Arg[1].Trim();

					if (Arg.Length == 2)
					{
						Start = "-1";
						CompareText = false;
					}
					else if (Arg.Length >= 3)
					{
						if (Arg[2].Trim() == "-1")
						{
							Start = "-1";
						}
						else
						{
							Start = VBConversions.DecrementIndex(Arg[2].Trim());
						}

						if (Arg.Length == 4)
						{
							if (StringHelper.EndsWith(Arg[3].Trim(), "BINARY", true, false) || StringHelper.EndsWith(Arg[3].Trim(), "VBBINARYCOMPARE", true, false))
							{
								CompareText = false;
							}
							else
							{
								CompareText = true;
							}
						}
						else
						{
							CompareText = false;
						}
					}

					string ExpressionType = TypeInference.GetExpressionTypeName(Expression, true);
					bool ExpressionTypeIsString = TypeInference.TypeFromName(ExpressionType) == VBVarTypes.String;

					string ToStringIfNeeded;
					if (ExpressionTypeIsString || ExpressionType.Length == 0)
					{
						ToStringIfNeeded = Expression;
					}
					else
					{
						ToStringIfNeeded = Expression + ".ToString()";
					}

					string caseExt;
					// Same upper-casing as in InStr for text comparisons on targets other than C#.
					if (CompareText && App.TargetLanguage != LanguageEnum.CSharpCode)
					{
						caseExt = "ToUpper()";
						if (ExpressionParser.IsComplexExpression(ToStringIfNeeded))
						{
							ToStringIfNeeded = "(" + ToStringIfNeeded + ")." + caseExt;
						}
						else
						{
							ToStringIfNeeded = ToStringIfNeeded + "." + caseExt;
						}

						if (ExpressionParser.IsComplexExpression(Find))
						{
							Find = "(" + Find + ")." + caseExt;
						}
						else
						{
							Find = Find + "." + caseExt;
						}
					}

					int CloseParenIndex2 = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);

					// Put parenthesis around the converted expression, while removing any already existing since they will no longer be needed, depending on situation.
					bool NeedParen = NeedParenAroundInStr(code, NextIndex, CloseParenIndex2);

					string Converted;
					// Trace: InStrRev(s, t) in C# with no options has Start -1 and becomes
					// s.LastIndexOf(t) + 1.
					if (Start == "-1")
					{
						if (CompareText)
						{
							if (ConversionOptions.ConvertInStrRevUsingNullCoalescing)
							{
								Converted = (NeedParen ? "(" : "") + ConversionOptions.ToNullSafe(ToStringIfNeeded, true) + ".LastIndexOf(" + Find + ", System.StringComparison.OrdinalIgnoreCase) + 1" + (NeedParen ? ")" : "");
							}
							else
							{
								Converted = (NeedParen ? "(" : "") + ToStringIfNeeded + ".LastIndexOf(" + Find + ", System.StringComparison.OrdinalIgnoreCase) + 1" + (NeedParen ? ")" : "");
							}
						}
						else
						{
							if (ConversionOptions.ConvertInStrRevUsingNullCoalescing)
							{
								Converted = (NeedParen ? "(" : "") + ConversionOptions.ToNullSafe(ToStringIfNeeded, true) + ".LastIndexOf(" + Find + ") + 1" + (NeedParen ? ")" : "");
							}
							else
							{
								Converted = (NeedParen ? "(" : "") + ToStringIfNeeded + ".LastIndexOf(" + Find + ") + 1" + (NeedParen ? ")" : "");
							}
						}
					}
					else
					{
						if (CompareText)
						{
							if (ConversionOptions.ConvertInStrRevUsingNullCoalescing)
							{
								Converted = (NeedParen ? "(" : "") + ConversionOptions.ToNullSafe(ToStringIfNeeded, true) + ".LastIndexOf(" + Find + ", " + Start + ", System.StringComparison.OrdinalIgnoreCase) + 1" + (NeedParen ? ")" : "");
							}
							else
							{
								Converted = (NeedParen ? "(" : "") + ToStringIfNeeded + ".LastIndexOf(" + Find + ", " + Start + ", System.StringComparison.OrdinalIgnoreCase) + 1" + (NeedParen ? ")" : "");
							}
						}
						else
						{
							if (ConversionOptions.ConvertInStrRevUsingNullCoalescing)
							{
								Converted = (NeedParen ? "(" : "") + ConversionOptions.ToNullSafe(ToStringIfNeeded, true) + ".LastIndexOf(" + Find + ", " + Start + ") + 1" + (NeedParen ? ")" : "");
							}
							else
							{
								Converted = (NeedParen ? "(" : "") + ToStringIfNeeded + ".LastIndexOf(" + Find + ", " + Start + ") + 1" + (NeedParen ? ")" : "");
							}
						}
					}

					StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex2 - NextIndex, Converted);
					if (NeedParen)
					{
						code = code.Replace("(" + Converted + ")", Converted);
					}
					AnySuccessfulConversions = true;
				}
			}
		} // end while

		// As in InStr, ' + 1 - 1' left by a following - 1 is removed afterwards.
		if (AnySuccessfulConversions)
		{
			StringHelper.Replace(ref code, " + 1 - 1", "", true, false, true);
		}

		return AnySuccessfulConversions;
	}

	/// <summary>
	/// Decides whether the converted '... + 1' text must be wrapped so the added 1 keeps its
	/// meaning. For x = InStr(s, t) &gt; 0 the nearest characters are '=' before and '&gt;' after,
	/// so no parentheses are added. For a - InStr(s, t) the '-' in front forces the form a -
	/// (s.IndexOf(t) + 1).
	/// </summary>
	private static bool NeedParenAroundInStr(string code, int startIndex, int CloseParenIndex2)
	{
		if (startIndex == 0) //Don't need parenthesis if it's at the start of the statement.
		{
			return false;
		}

		char ch = StringHelper.PrevNonSpaceChar(code, startIndex - 1); //Final char before InStr() call.
		switch (ch)
		{
			// After an assignment, comparison, comma, open parenthesis or plus, no parentheses
			// are needed when the call ends the line or is followed by a comparison, an additive
			// operator, a comma or ")". After a minus, and in every other case, it is wrapped.
			case '=':
			case ',':
			case '(':
			case '<':
			case '>':
			case '+':
				if (CloseParenIndex2 == code.Length - 1)
				{
					return false;
				}

				// A '!' after the call covers a following != comparison.
				char ch2 = StringHelper.NextNonSpaceChar(code, CloseParenIndex2 + 1); //Next char after InStr() call.
				switch (ch2)
				{
					case '!':
					case '=':
					case '>':
					case '<':
					case '+':
					case '-':
					case ',':
					case ')':
						return false;
				}
				break;
		}
		return true; //Default to wrapping in parenthesis.
	}

/// <summary>
/// Converting the following VB methods:
///     Split()
/// </summary>
	private static bool ConvertSplit(ref string code)
	{
		bool AnySuccessfulConversions = false;

		const string VBNamespace = "Microsoft.VisualBasic.Strings";
		const string NamespaceAndMethodName = VBNamespace + ".Split";

		// Split(expr[, delim[, limit[, compare]]]) becomes expr.Split(...) with char delimiters. A
		// delimiter must be a string literal expression or a Char value; anything else skips the
		// call. With no delimiter a space char is used, the VB default.
		int NextIndex = code.Length;
		while (NextIndex > 0 && (NextIndex = StringHelper.LastIndexOfInCode(code, NamespaceAndMethodName + "(", NextIndex - 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return false;
			}

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			string Parameters = ParenHelper.GetParenContents(code, OpenParenIndex, BracketKind.Round).Trim();
			if (Parameters.Length != 0)
			{
				string[] Arg = StringHelper.SplitArgs(Parameters, ',', false);

				if (Arg.Length != 0 && Arg.Length <= 4)
				{
					string expression = Arg[0].Trim();
					bool isStringLit = false;
					string Delimiter = "";
					if (Arg.Length > 1)
					{
						Delimiter = Arg[1].Trim();
						if (StringHelper.IsStringLiteralExpression(Delimiter))
						{
							isStringLit = true;

							// A literal of exactly three characters, such as ",", holds one
							// character, so adding c makes it the char literal ","c.
							if (StringHelper.IsStringLiteral(Delimiter) && Delimiter.Length == 3)
							{
								Delimiter += "c"; //Converts single char string literal (inside delimiter quotes) to char literal.
							}
						}
						else if (TypeInference.GetExpressionType(Delimiter) == VBVarTypes.Char)
						{
							//Use Delimiter as is.
						}
						else
						{
							continue; //Unsupported delimiter type - can't convert.
						}
					}
					else //Else default is a space character.
					{
						Delimiter = "\" \"c";
					}

					string Type;
					if (Arg.Length > 2)
					{
						Type = Arg[2].Trim();
						// A limit of -1 means no limit in VB and is dropped. Any other limit
						// forces the new char[] {...} form, which the .NET Split overload with a
						// count requires.
						if (Type == "-1")
						{
							Type = "";
						}
					}
					else
					{
						Type = "";
					}

					bool CompareText;
					if (Arg.Length == 4)
					{
						if (StringHelper.EndsWith(Arg[3].Trim(), "BINARY", true, false) || StringHelper.EndsWith(Arg[3].Trim(), "VBBINARYCOMPARE", true, false))
						{
							CompareText = false;
						}
						else
						{
							CompareText = true;
						}
					}
					else
					{
						CompareText = false;
					}

					string ExpressionType = TypeInference.GetExpressionTypeName(expression, true);
					bool ExpressionTypeIsString = TypeInference.TypeFromName(ExpressionType) == VBVarTypes.String;

					string ToStringIfNeeded;
					if (ExpressionTypeIsString || ExpressionType.Length == 0)
					{
						ToStringIfNeeded = expression;
					}
					else
					{
						ToStringIfNeeded = expression + ".ToString()";
					}

					if (ExpressionParser.ContainsBinaryOperator(ToStringIfNeeded))
					{
						ToStringIfNeeded = "(" + ToStringIfNeeded + ")";
					}

					string splitStatement;
					// Text comparison is emulated by splitting on both cases of the delimiter, so
					// "x"c becomes "x"c, "X"c. A delimiter whose lower and upper forms match, such
					// as ".", is kept as one char. A Char expression d becomes char.ToLower(d),
					// char.ToUpper(d).
					if (CompareText && isStringLit)
					{
						string DelimiterChar = Delimiter[1].ToString();
						if (DelimiterChar.ToLower() != Delimiter[1].ToString().ToUpper()) //if not a non-character like '.'
						{
							Delimiter = "\"" + Delimiter[1].ToString().ToLower() + "\"c, \"" + Delimiter[1].ToString().ToUpper() + "\"c";
						}
					}
					else if (CompareText)
					{
						Delimiter = "char.ToLower(" + Delimiter + "), char.ToUpper(" + Delimiter + ")";
					}

					if (ConversionOptions.ConvertSplitUsingNullCoalescing)
					{
						if (Type.Length > 0)
						{
							splitStatement = ConversionOptions.ToNullSafe(ToStringIfNeeded, true) + ".Split(new char[] {" + Delimiter + "}, " + Type + ")";
						}
						else
						{
							splitStatement = ConversionOptions.ToNullSafe(ToStringIfNeeded, true) + ".Split(" + Delimiter + ")";
						}
					}
					else
					{
						if (Type.Length > 0)
						{
							splitStatement = ToStringIfNeeded + ".Split(new char[] {" + Delimiter + "}, " + Type + ")";
						}
						else
						{
							splitStatement = ToStringIfNeeded + ".Split(" + Delimiter + ")";
						}
					}

					// The close paren is found only after all output text is built, and the whole
					// call is then replaced in one step.
					int CloseParenIndex2 = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
					StringHelper.Replace(ref code, NextIndex, 1 + CloseParenIndex2 - NextIndex, splitStatement);
					AnySuccessfulConversions = true;
				}
			}
		} // end while

		return AnySuccessfulConversions;
	}


/// <summary>
/// Converting the following VB statement:
///     Mid()
/// </summary>
	public static void ConvertMidStatement(ref string code)
	{
		// Handles the statement form Mid(s, start[, length]) = value, for text that itself begins
		// with Mid. The whole line is replaced by a call to the conversion helper's MidStatement
		// method, which receives the string by ref and the assigned value ahead of the length.
		if (code.IndexOf('(') == -1)
		{
			return;
		}

		if (!StringHelper.StartsWith(code.TrimStart(new char[0]), "Mid", false, false)) //If doesn't literally start with Mid
		{
			return;
		}

		int MidMethodIndex = StringHelper.IndexOf(code, "Mid(", 0, false, false);
		int OpenParenIndex = code.IndexOf('(', MidMethodIndex + "Mid".Length);
		int CloseParenIndex = ParenHelper.FindCloseParen(code, OpenParenIndex, BracketKind.Round);
		// EqIndex must lie past CloseParenIndex + 1. When no '=' follows, IndexOf returns -1 and
		// the text is left unchanged.
		int EqIndex = code.IndexOf('=', CloseParenIndex + 1);
		if (EqIndex > CloseParenIndex + 1)
		{
			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, BracketKind.Round).Trim();
			if (Params.Length == 0)
			{
				return;
			}
			string[] Arg = StringHelper.SplitArgs(Params, ',', false);
			if (Arg.Length == 2 || Arg.Length == 3)
			{
				// Everything after the '=' up to the end of the text becomes the inserted value.
				// Trace: Mid(s, 2, 3) = t gives MidStatement(ref s, 2, t, 3) on the helper class.
				// The start is passed as written, not decremented as in ConvertMid.
				string InsertExpression = code.Substring(EqIndex + 1).Trim();
				string StringVariable = Arg[0].Trim();
				string StartIndex = Arg[1].Trim();
				string LengthExpression = "";
				if (Arg.Length == 3)
				{
					LengthExpression = Arg[2].Trim();
				}

				string argsStr = "ref " + StringVariable + ", " + StartIndex + ", " + InsertExpression;
				if (Arg.Length == 3)
				{
					argsStr += ", " + LengthExpression;
				}
				// The rebuilt line keeps only the original leading whitespace and ends with ';'.
				// SetUsed records that the conversion helper class is needed.
				code = StringHelper.GetLeadingWhitespace(code) + HelperClasses.ConversionHelperClassName + ".MidStatement(" + argsStr + ");";
				ConvertedHelpers.SetUsed(UsageCategoryEnum.ConversionHelper);
			}
		} // end if
	}


/// <summary>
/// Converting the following VB methods:
///     StrReverse()
/// </summary>
	public static void ConvertStrReverse(ref string code)
	{
		if (code.IndexOf('(') == -1)
		{
			return;
		}

		if (code.IndexOf('.') == -1)
		{
			return;
		}

		if (code.Length < "Microsoft.VisualBasic.Strings.StrReverse".Length)
		{
			return;
		}

		// Only the qualified name is replaced by the helper's StrReverse, and the single argument
		// is kept. The forward search resumes one character past each match, and the new helper
		// name no longer contains the namespace text, so a rewritten call is not found again.
		int NextIndex = -1;
		while ((NextIndex = StringHelper.IndexOfInCode(code, "Microsoft.VisualBasic.Strings.StrReverse(", NextIndex + 1, false, false)) > -1)
		{
			if (App.Cancel)
			{
				return;
			}

			const string VBNamespace = "Microsoft.VisualBasic.Strings";
			const string NamespaceAndMethodName = VBNamespace + ".StrReverse";

			int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
			string Params = ParenHelper.GetParenContents(code, OpenParenIndex, BracketKind.Round).Trim();
			if (Params.Length == 0)
			{
				continue;
			}
			string[] Arg = StringHelper.SplitArgs(Params, ',', false);
			if (Arg.Length == 1)
			{
				StringHelper.Replace(ref code, NextIndex, NamespaceAndMethodName.Length, HelperClasses.ConversionHelperClassName + ".StrReverse");
				ConvertedHelpers.SetUsed(UsageCategoryEnum.ConversionHelper);
			}
		} // end while
	}


/// <summary>
/// Converting the following VB methods:
///     LSet()
///     RSet()
/// </summary>
	public static void ConvertLSetRSet(ref string code)
	{
//////////////////////// LSet ////////////////////////

		if (code.IndexOf('(') == -1)
		{
			return;
		}

		if (code.IndexOf('.') == -1)
		{
			return;
		}

		// LSet and RSet are handled by two matching passes. Each swaps the qualified name for the
		// helper's LSet or RSet when the call has two arguments, and marks the helper class as
		// used.
		if (code.Length > "Microsoft.VisualBasic.Strings.LSet".Length)
		{
			int NextIndex = -1;
			while ((NextIndex = StringHelper.IndexOfInCode(code, "Microsoft.VisualBasic.Strings.LSet(", NextIndex + 1, false, false)) > -1)
			{
				if (App.Cancel)
				{
					return;
				}

				const string VBNamespace = "Microsoft.VisualBasic.Strings";
				const string NamespaceAndMethodName = VBNamespace + ".LSet";

				int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
				string Params = ParenHelper.GetParenContents(code, OpenParenIndex, BracketKind.Round).Trim();
				if (Params.Length == 0)
				{
					continue;
				}
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);
				if (Arg.Length == 2)
				{
					StringHelper.Replace(ref code, NextIndex, NamespaceAndMethodName.Length, HelperClasses.ConversionHelperClassName + ".LSet");
					ConvertedHelpers.SetUsed(UsageCategoryEnum.ConversionHelper);
				}
			} // end while
		} // end if

//////////////////////// RSet ////////////////////////

		if (code.Length > "Microsoft.VisualBasic.Strings.RSet".Length)
		{
			int NextIndex = -1;
			while ((NextIndex = StringHelper.IndexOfInCode(code, "Microsoft.VisualBasic.Strings.RSet(", NextIndex + 1, false, false)) > -1)
			{
				if (App.Cancel)
				{
					return;
				}

				const string VBNamespace = "Microsoft.VisualBasic.Strings";
				const string NamespaceAndMethodName = VBNamespace + ".RSet";

				int OpenParenIndex = NextIndex + NamespaceAndMethodName.Length;
				string Params = ParenHelper.GetParenContents(code, OpenParenIndex, BracketKind.Round).Trim();
				if (Params.Length == 0)
				{
					continue;
				}
				string[] Arg = StringHelper.SplitArgs(Params, ',', false);
				if (Arg.Length == 2)
				{
					StringHelper.Replace(ref code, NextIndex, NamespaceAndMethodName.Length, HelperClasses.ConversionHelperClassName + ".RSet");
					ConvertedHelpers.SetUsed(UsageCategoryEnum.ConversionHelper);
				}
			} // end while
		} // end if
	}
} // end class Group_A_String
