/*
 * Rewrites single lines of VB-style source text into C#-style forms, mostly by editing a ref
 * string in place. It handles type suffix characters, #...# date literals, comparison rewrites,
 * bound functions, (Of ...) lists, loop and If headers, Case labels, '+' concatenations and
 * backslash division. The scanning methods find a match with shared string helpers, splice
 * replacement text into the line, and resume the search just past the match so later occurrences
 * are handled too. Several loops poll App._g21 and return early when it is set, which leaves the
 * line partly converted. ConvertDoLoopHeader passes its loop range to
 * MoveLoopVariableInitializations, which appends to a StringBuilder and overwrites entries in the
 * caller's list of lines; ConvertCaseLabels reads the top of a stack held in its context argument.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static partial class VBSyntaxConverter
{
	/// <summary>
	/// For each character in _m7, deletes occurrences that come straight after a letter, digit or
	/// underscore; one after a space is kept. An '&amp;' is also kept when the character
	/// _g1454._g1506 reports after it passes the character test or is a digit, or when it is '('
	/// and the text after that '(' does not start with ')'.
	/// </summary>
	public static void RemoveIdentifierTypeCharacters(ref string line)
	{
		if (line.IndexOfAny(_m7) > -1)
		{
			for (int i = 0; i < _m7.Length; i++)
			{
				int index = -1;
				// The loop ends on a match at position 0 as well as on no match, because the
				// checks below read the preceding character, so such a match also ends the scan
				// for that character.
				while ((index = _g1454.Copyright_LorriVik_g1490(line, _m7[i], index + 1)) > 0)
				{
					if (App._g21)
					{
						return;
					}

					if (line[index - 1] != ' ')
					{
						if (char.IsLetter(line[index - 1]) || char.IsDigit(line[index - 1]) || line[index - 1] == '_')
						{
							if (index + 1 < line.Length && _m7[i] == '&')
							{
								char c = _g1454._g1506(line, index + 1);
								if (Copyright_LorriVik_g645._g646(c) || char.IsDigit(c))
								{
									continue;
								}
								else if (c == '(')
								{
									int tempIndex = line.IndexOf('(', index + 1);
									if (_g1454._g1506(line, tempIndex + 1) != ')')
									{
										continue;
									}
								}
							}
							// After the removal, index points at the character that moved into the
							// gap, and the next search starts one past it.
							line = line.Remove(index, 1);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Works in two passes: first each #...# pair whose inner text passes _g1851._g1883 becomes a
	/// date expression, then characters of _m7 other than '$' that follow a token accepted by
	/// _g808._g809 are rewritten or dropped.
	/// </summary>
	public static void ConvertDateLiteralsAndTypeCharacters(ref string line)
	{
		int index = -1;
		int closingIndex;
		string dateText;
		string[] dateParts;
		bool yearFirst;
		string month;
		string day;
		string year;
		int i;
		int charIndex;
		string precedingToken;
		while ((index = _g1454.Copyright_LorriVik_g1490(line, "#", index + 1, true, true)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			// The closing '#' is searched from just after the opening one; without a later match
			// the guard below skips it and the outer search moves on from index + 1.
			closingIndex = _g1454.Copyright_LorriVik_g1490(line, "#", index + 1, true, true);
			if (closingIndex > index)
			{
				dateText = line.Substring(index + 1, closingIndex - index - 1);
				if (_g1851._g1883(dateText))
				{
					// A '-' anywhere makes '-' the only separator, so text mixing '-' and '/' is
					// split on '-' alone.
					if (dateText.IndexOf('-') > -1)
					{
						dateParts = dateText.Split('-');
					}
					else
					{
						dateParts = dateText.Split('/');
					}
					// A four-character first part means year-first order: "cccc-aa-bb" gives year
					// cccc, month aa, day bb, while "aa/bb/cccc" gives month aa, day bb, year
					// cccc.
					if (dateParts[0].Length == 4)
					{
						yearFirst = true;
					}
					else
					{
						yearFirst = false;
					}
					// Exactly three parts become a DateTime constructor over the span from the
					// opening through the closing '#' (length 1 + closingIndex - index), so
					// "#aa/bb/cccc#" becomes "new System.DateTime(cccc, aa, bb)"; any other count
					// passes the text quoted to System.Convert.ToDateTime.
					if (dateParts.Length == 3)
					{
						if (yearFirst)
						{
							year = dateParts[0].Trim();
							month = dateParts[1].Trim();
							day = dateParts[2].Trim();
						}
						else
						{
							month = dateParts[0].Trim();
							day = dateParts[1].Trim();
							year = dateParts[2].Trim();
						}
						_g1454._g1484(ref line, index, 1 + closingIndex - index, "new System.DateTime(" + year + ", " + month + ", " + day + ")");
					}
					else
					{
						_g1454._g1484(ref line, index, 1 + closingIndex - index, "System.Convert.ToDateTime(\"" + dateText + "\")");
					}
				}
			}
		}
		if (line.IndexOfAny(_m7) > -1)
		{
			for (i = 0; i < _m7.Length; i++)
			{
				// '$' is left alone here, whereas RemoveIdentifierTypeCharacters handles every
				// character of _m7.
				if (_m7[i] != '$')
				{
					charIndex = -1;
					while ((charIndex = _g1454.Copyright_LorriVik_g1490(line, _m7[i], charIndex + 1)) > 0)
					{
						if (App._g21)
						{
							return;
						}

						if (line[charIndex - 1] != ' ')
						{
							// A replacement happens only when the text before the character,
							// reduced by _g1454._g1512, passes _g808._g809, and never when a space
							// precedes it or it sits at position 0.
							precedingToken = _g1454._g1512(line.Substring(0, charIndex));
							if (_g808._g809(precedingToken))
							{
								// Five characters become one letter each: '&' to L, '#' to R, '!'
								// to F, '@' to D and '%' to I; any other character of _m7 reaching
								// this point is removed.
								if (_m7[i] == '&')
								{
									_g1454._g1484(ref line, charIndex, 1, "L");
								}
								else if (_m7[i] == '#')
								{
									_g1454._g1484(ref line, charIndex, 1, "R");
								}
								else if (_m7[i] == '!')
								{
									_g1454._g1484(ref line, charIndex, 1, "F");
								}
								else if (_m7[i] == '@')
								{
									_g1454._g1484(ref line, charIndex, 1, "D");
								}
								else if (_m7[i] == '%')
								{
									_g1454._g1484(ref line, charIndex, 1, "I");
								}
								else
								{
									line = line.Remove(charIndex, 1);
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Writes "==" over the two characters at operatorIndex and wraps start through the end of the
	/// right operand in "! (" and ")"; for "a &lt;&gt; b" with start 0, operatorIndex 2 and right
	/// operand "b", the line becomes "! (a == b)".
	/// </summary>
	public static void ConvertNotEqualsOperator(ref string line, ref int start, ref int operatorIndex)
	{
		_g1454._g1484(ref line, operatorIndex, 2, "==");
		string textToRight = _g1036._g1077(line, operatorIndex + 1, OperatorPrecedence.None).Trim();
		int index = _g1444._g1451(line, textToRight, operatorIndex);
		int j = index + textToRight.Length;
		// The ")" goes in before "! (" because inserting at start first would shift j, which was
		// measured on the unprefixed line.
		line = line.Insert(j, ")");
		line = line.Insert(start, "! (");
		// Both indices move right by the three inserted characters so the caller still points at
		// the same text: in the example start becomes 3 and operatorIndex 5, the first '=' of
		// "==".
		start = start + "! (".Length;
		operatorIndex = operatorIndex + "! (".Length;
	}
	/// <summary>
	/// Rewrites functionName(array) or functionName(array, n) into array.GetUpperBound(p) or
	/// array.GetLowerBound(p), where p is "0" for one argument or the second argument after
	/// _g808._g824.
	/// </summary>
	private static void ConvertBoundFunction(ref string line, string functionName)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (_g1454.Copyright_LorriVik_g1490(line, functionName, 0, false, false) == -1)
		{
			return;
		}
		int i = -1;
		// The length test stops the search once i reaches the last character, since i + 1 would be
		// past the end.
		while (line.Length > i + 1 && (i = _g1454._g1491(line, functionName + "(", i + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			// close is the position of the '(' right after the name, and j that of its matching
			// ')'.
			int close = i + functionName.Length;
			int j = _g229._g234(line, close, BracketType.Round);
			string inside = _g229.Copyright_LorriVik_g230(line, close, j).Trim();
			string[] inParts = _g1454._g1489(inside, ',', false);
			string parameter1 = inParts[0].Trim();
			string parameter2;
			if (inParts.Length == 1)
			{
				parameter2 = "0";
			}
			else if (inParts.Length == 2)
			{
				parameter2 = inParts[1].Trim();
				parameter2 = _g808._g824(parameter2);
				// With two arguments the bracket content is first cut to the first argument alone,
				// so the splice below, which spans only parameter1 from just after '(', leaves
				// nothing of the second argument behind.
				_g1454._g1484(ref line, close + 1, j - close - 1, inParts[0].Trim());
			}
			else
			{
				// Three or more arguments leave the call unchanged, and the search resumes at i +
				// 1.
				continue;
			}
			string method;
			// Only this exact name selects GetUpperBound; any other functionName gets
			// GetLowerBound.
			if (functionName == "Microsoft.VisualBasic.Information.UBound")
			{
				method = "GetUpperBound";
			}
			else
			{
				method = "GetLowerBound";
			}
			// Traced for "F(a)": "a" becomes "a.GetUpperBound(0", giving "F(a.GetUpperBound(0)";
			// removing "F(" leaves "a.GetUpperBound(0)", with the original ')' closing the new
			// call.
			_g1454._g1484(ref line, close + 1, parameter1.Length, parameter1 + "." + method + "(" + parameter2);
			line = line.Remove(i, functionName.Length + "(".Length);
			_g1454.Copyright_LorriVik_g1485(ref line, " )", ")", true, true, true);
			_g1454.Copyright_LorriVik_g1485(ref line, "( ", "(", true, true, true);
		}
	}
	/// <summary>
	/// Finds the first "(" + Keywords.Of list at or after startIndex, starting no later than
	/// endIndex, and replaces it from '(' through the matching ')' with an angle-bracket list; -1
	/// means no bound. Returns true when a list was found; with removeOnly the list is only deleted
	/// and reported through typeArguments.
	/// </summary>
	public static bool ConvertGenericTypeArguments(ref string line, out string typeArguments, bool removeOnly, int startIndex, int endIndex)
	{
		typeArguments = "";
		if (line.IndexOf('(') == -1)
		{
			return false;
		}
		int num;
		if (startIndex == -1)
		{
			num = _g1454.Copyright_LorriVik_g1490(line, "(" + Keywords.Of, 0, false, false);
		}
		else
		{
			num = _g1454.Copyright_LorriVik_g1490(line, "(" + Keywords.Of, startIndex, false, false);
		}
		if (num > -1)
		{
			if (startIndex == -1 || num >= startIndex)
			{
				if (endIndex == -1 || num <= endIndex)
				{
					int j = _g229._g234(line, num, BracketType.Round);
					int length = 1 + j - num;
					string str = _g229.Copyright_LorriVik_g230(line, num, j).Trim();
					// The bracket content still starts with "Of", which is cut off to leave the
					// comma-separated type names.
					string typesString = str.Substring("Of".Length).Trim();
					// A list with nothing after "Of" becomes "<>".
					if (typesString.Length == 0)
					{
						typeArguments = "<>";
					}
					else
					{
						string afterInstantiation = "";
						// A member access straight after the closing ')' is cut from the line and
						// appended after the angle brackets instead, so the member text follows
						// the type arguments where the list stood.
						if (line.Length > j + 1 && line[j + 1] == '.')
						{
							afterInstantiation = _g1036._g1077(line, j + 1, OperatorPrecedence.UnaryOps);
							if (afterInstantiation.Length > 0)
							{
								line = line.Remove(j + 1, 1 + afterInstantiation.Length);
							}
						}
						if (App._g21)
						{
							return false;
						}

						string[] types = _g1454._g1489(typesString, ',', false);
						string generic = "";
						for (int s = 0; s < types.Length; s++)
						{
							if (s > 0)
							{
								generic += ", ";
							}
							string type = types[s].Trim();
							string nestedArguments;
							// Each argument is first passed back into this method, so an argument
							// like A(Of B) is already in angle-bracket form before it is joined.
							ConvertGenericTypeArguments(ref type, out nestedArguments, false, -1, -1);
							// An argument that starts with '(' and ends with ')' is treated as an
							// element list: each element is trimmed, converted by _g596._g597 and
							// joined with ", " inside new parentheses; an empty list leaves the
							// argument as it was.
							if (_g1444._g1446(type, '(') && _g1444._g1447(type, ')'))
							{
								int k = _g229._g234(type, 0, BracketType.Round);
								if (k > -1)
								{
									string inside = _g229.Copyright_LorriVik_g230(type, 0, k).Trim();
									if (inside.Length > 0)
									{
										string[] elementTypes = _g1454._g1489(inside, ',', false);
										type = "(";
										for (int s2 = 0; s2 < elementTypes.Length; s2++)
										{
											if (s2 > 0)
											{
												type += ", ";
											}
											string elementType = elementTypes[s2].Trim();
											// Inside a parenthesized element list, an element
											// containing Keywords.As is reordered as the text
											// after the match, then a space, then the text before
											// it.
											int t = _g1454._g1491(elementType, Keywords.As, 0, false, false);
											if (t > -1)
											{
												string elementName = elementType.Substring(t + Keywords.As.Length).TrimStart();
												string afterElementType = elementType.Substring(0, t).TrimEnd();
												_g596._g597(ref elementName);
												type = type + elementName + " " + afterElementType;
												// When App.IsSnippet is set, the converted element
												// text is also reported through an extra call.
												if (App.IsSnippet)
												{
													Copyright_LorriVik_g1540.Copyright_LorriVik_g1550(elementName);
												}
											}
											else
											{
												_g596._g597(ref elementType);
												type += elementType;
												if (App.IsSnippet)
												{
													Copyright_LorriVik_g1540.Copyright_LorriVik_g1550(elementType);
												}
											}
										}
										type += ")";
									}
								}
							}
							else
							{
								_g596._g597(ref type);
								if (App.IsSnippet)
								{
									// For a plain argument in snippet mode, only a non-empty
									// string derived from the type is reported.
									string namespaceName = Copyright_LorriVik_g645._g654(type);
									if (namespaceName.Length > 0)
									{
										Copyright_LorriVik_g1540.Copyright_LorriVik_g1550(namespaceName);
									}
								}
							}
							generic += type;
						}
						// When the source language is SourceLanguage.CSharpCode, the finished
						// text, including any appended member access, gets one more rewrite.
						typeArguments = '<' + generic + '>';
						if (afterInstantiation.Length > 0)
						{
							typeArguments = typeArguments + "." + afterInstantiation;
						}
						if (App._g42 == SourceLanguage.CSharpCode)
						{
							Copyright_LorriVik_g2025._g2048(ref typeArguments);
						}
					}
					// length is 1 + j - num, so in "List(Of T)" with num 4 and j 9 all six
					// characters of "(Of T)" are removed.
					line = line.Remove(num, length);
					if (removeOnly == false)
					{
						line = line.Insert(num, typeArguments);
					}
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Expects the trimmed line to begin with Keywords.If; a shorter line makes Substring throw.
	/// When the rest passes _g1036._g1082 no parenthesis is added; otherwise, with Keywords.If as
	/// K, "K x" becomes "K (x)".
	/// </summary>
	public static void ParenthesizeKeywordCondition(ref string line)
	{
		_g1323._g1351(ref line);

		if (_g1036._g1082(line.Trim().Substring(Keywords.If.Length).TrimStart(new char[0])))
		{
			_g1454.Copyright_LorriVik_g1485(ref line, Keywords.If, Keywords.If, false, false, false);
			return;
		}
		else if (_g1454._g1466(line.TrimStart(new char[0]), Keywords.If + " ", false, false))
		{
			_g1454.Copyright_LorriVik_g1485(ref line, Keywords.If + " ", Keywords.If + " (", false, false, false);
		}
		else if (_g1454._g1466(line.TrimStart(new char[0]), Keywords.If + "(", false, false))
		{
			_g1454.Copyright_LorriVik_g1485(ref line, Keywords.If, Keywords.If + " (", false, false, false);
		}
		line = line + ")";
	}
	public static void ParenthesizeKeywordConditionIfPresent(ref string line)
	{
		_g1323._g1351(ref line);
		// Unlike ParenthesizeKeywordCondition, the line is left unchanged unless it starts with
		// Keywords.ElseSpaceIf.
		if (_g1454._g1466(line.TrimStart(new char[0]), Keywords.ElseSpaceIf, false, false))
		{
			// Same three cases as ParenthesizeKeywordCondition, measured against
			// Keywords.ElseSpaceIf.
			if (_g1036._g1082(line.Trim().Substring(Keywords.ElseSpaceIf.Length).TrimStart(new char[0])))
			{
				_g1454.Copyright_LorriVik_g1485(ref line, Keywords.ElseSpaceIf, Keywords.ElseSpaceIf, false, false, false);
				return;
			}
			else if (_g1454._g1466(line.TrimStart(new char[0]), Keywords.ElseSpaceIf + " ", false, false))
			{
				_g1454.Copyright_LorriVik_g1485(ref line, Keywords.ElseSpaceIf + " ", Keywords.ElseSpaceIf + " (", false, false, false);
			}
			else if (_g1454._g1466(line.TrimStart(new char[0]), Keywords.ElseSpaceIf + "(", false, false))
			{
				_g1454.Copyright_LorriVik_g1485(ref line, Keywords.ElseSpaceIf, Keywords.ElseSpaceIf + " (", false, false, false);
			}
			line = line + ")";
		}
	}
	/// <summary>
	/// Expects the trimmed line to start with Keywords.LoopUntil, here L, and turns it into a
	/// negated While condition, with W for Keywords.While. If the rest passes _g1082, both spaced
	/// and "(" forms are replaced and one ")" closes. If it passes _g1084, an inner parenthesis
	/// opens and "))" closes. Otherwise "L x" becomes "} W ( Not x)".
	/// </summary>
	public static void ConvertLoopUntil(ref string line)
	{
		string text = line.Trim().Substring(Keywords.LoopUntil.Length).TrimStart(new char[0]);
		if (_g1036._g1082(text))
		{
			_g1454.Copyright_LorriVik_g1485(ref line, Keywords.LoopUntil + " ", "} " + Keywords.While + " ( Not ", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, Keywords.LoopUntil + "(", "} " + Keywords.While + " ( Not (", false, false, false);
			line = line + ")";
			return;
		}
		else if (_g1036._g1084(text))
		{
			_g1454.Copyright_LorriVik_g1485(ref line, Keywords.LoopUntil + " ", "} " + Keywords.While + " ( Not (", false, false, false);
			line = line + "))";
			return;
		}
		_g1454.Copyright_LorriVik_g1485(ref line, Keywords.LoopUntil + " ", "} " + Keywords.While + " ( Not ", false, false, false);
		line = line + ")";
	}
	public static void ConvertLoopWhile(ref string line)
	{
		// If the rest passes _g1082, the keyword becomes "} " + Keywords.While with no added
		// parentheses; otherwise the condition is wrapped, so "L x" becomes "} W (x)".
		if (_g1036._g1082(line.Trim().Substring(Keywords.LoopWhile.Length).TrimStart(new char[0])))
		{
			_g1454.Copyright_LorriVik_g1485(ref line, Keywords.LoopWhile + " ", "} " + Keywords.While + " ", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, Keywords.LoopWhile + "(", "} " + Keywords.While + "(", false, false, false);
			return;
		}
		_g1454.Copyright_LorriVik_g1485(ref line, Keywords.LoopWhile + " ", "} " + Keywords.While + " (", false, false, false);
		line = line + ")";
	}
	/// <summary>
	/// Rewrites a header starting with Keywords.DoWhile, Keywords.While or Keywords.DoUntil into a
	/// While header, then moves qualifying declarations out of the loop body; DoWhile is tested
	/// before While.
	/// </summary>
	public static void ConvertDoLoopHeader(ref string line, List<string> lines, int lineIndex, StringBuilder output)
	{
		bool conditionEmpty = false;
		string condition;
		if (_g1454._g1466(line.TrimStart(new char[0]), Keywords.DoWhile, false, false))
		{
			conditionEmpty = _g1036._g1082(line.Trim().Substring(Keywords.DoWhile.Length).TrimStart(new char[0]));
			if (conditionEmpty)
			{
				_g1454.Copyright_LorriVik_g1485(ref line, Keywords.DoWhile, Keywords.While, false, false, false);
			}
			else
			{
				_g1454.Copyright_LorriVik_g1485(ref line, Keywords.DoWhile + " ", Keywords.While + " (", false, false, false);
			}
		}
		else if (_g1454._g1466(line.TrimStart(new char[0]), Keywords.While, false, false))
		{
			conditionEmpty = _g1036._g1082(line.Trim().Substring(Keywords.While.Length).TrimStart(new char[0]));
			if (conditionEmpty)
			{
				_g1454.Copyright_LorriVik_g1485(ref line, Keywords.While, Keywords.While, false, false, false);
			}
			else
			{
				_g1454.Copyright_LorriVik_g1485(ref line, Keywords.While + " ", Keywords.While + " (", false, false, false);
			}
		}
		else if (_g1454._g1466(line.TrimStart(new char[0]), Keywords.DoUntil, false, false))
		{
			condition = line.Trim().Substring(Keywords.DoUntil.Length).TrimStart(new char[0]);
			conditionEmpty = _g1036._g1082(condition);
			if (conditionEmpty)
			{
				_g1454.Copyright_LorriVik_g1485(ref line, Keywords.DoUntil + " ", Keywords.While + " ( Not ", false, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, Keywords.DoUntil + "(", Keywords.While + " ( Not (", false, false, false);
				line = line + ")";
			}
			else if (_g1036._g1084(condition))
			{
				_g1454.Copyright_LorriVik_g1485(ref line, Keywords.DoUntil + " ", Keywords.While + " ( Not (", false, false, false);
				line = line + ")";
			}
			else
			{
				_g1454.Copyright_LorriVik_g1485(ref line, Keywords.DoUntil + " ", Keywords.While + " ( Not ", false, false, false);
			}
		}
		// A header whose condition did not pass _g1082 gets its closing ")" here; the DoUntil
		// branch for _g1084 opened two parentheses and added one itself, so it ends in "))", while
		// its last branch relies on this one alone.
		if (conditionEmpty == false)
		{
			line = line + ")";
		}
		// When _g1936._g1952 returns -1, no declarations are moved.
		int loopEndIndex = _g1936._g1952(lines, lineIndex);
		if (loopEndIndex > -1)
		{
			MoveLoopVariableInitializations(line, lines, lineIndex, loopEndIndex, output);
		}
	}
	/// <summary>
	/// Scans only lines strictly between startIndex and endIndex. Each qualifying declaration is
	/// logged as a conversion note, then written to output after _g1454._g1459 and the text
	/// _g1454._g1461 takes from the header line. Its entry in lines is overwritten with the result
	/// of _g1036._g1053, so the caller's list changes.
	/// </summary>
	public static void MoveLoopVariableInitializations(string line, List<string> lines, int startIndex, int endIndex, StringBuilder output)
	{
		for (int i = startIndex + 1; i < endIndex; i++)
		{
			string str = lines[i].Trim();
			if (IsUninitializedDeclarationAssignedLater(str, lines, i))
			{
				string declaration = _g2124._g2129(str, true, false, null, true, "").Trim();
				_g716._g733(output, ConversionNote.NoEquivalentToVBImplicitOnceOnlyVariableInitializationWithinLoops);
				output.Append(_g1454._g1459 + _g1454._g1461(line) + declaration);
				lines[i] = _g1036._g1053(lines[i]);
			}
		}
	}
	private static bool IsUninitializedDeclarationAssignedLater(string line, List<string> lines, int lineIndex)
	{
		// A line qualifies only with no '=', no '(', a leading "Dim " and no "As New". The name
		// from _g1851._g1852 is then searched in later lines, and the first hit decides. An
		// assignment that starts with the name and mentions it again returns true, e.g. "n = n +
		// 1", while "n = 0" returns false. "For n" and "For Each n" return false, and any other
		// line returns true.
		if (line.IndexOf('=') == -1 && line.IndexOf('(') == -1 && _g1454._g1466(line, "Dim ", false, false) && _g1454._g1491(line, "As New", 0, false, false) == -1)
		{
			string str = _g1851._g1852(line);
			if (str.Length > 0)
			{
				if (_g1936._g1957(lines, str, Scope.Local, lineIndex + 1, false, false, out int i, ""))
				{
					string newString = lines[i].TrimStart(new char[0]);
					if (_g1444._g1448(newString, str + " =") || _g1444._g1448(newString, str + "="))
					{
						if (_g1454.Copyright_LorriVik_g1495(newString, str, newString.Length - 1, false, false) != _g1454._g1491(newString, str, 0, false, false))
						{
							return true;
						}
						return false;
					}
					else if (_g1454._g1466(newString, Keywords.For + " " + str, false, false))
					{
						return false;
					}
					else if (!_g1454._g1466(newString, Keywords.For + " " + Keywords.Each + " " + str, false, false))
					{
						return true;
					}
					return false;
				}
				return false;
			}
		}
		return false;
	}
	public static void ConvertCaseLabels(ref string line, _g2133 context, out bool isDefault)
	{
		// A line matched against Keywords.CaseElse becomes Keywords.Default with ':' and sets
		// isDefault. Any other line is split on commas into one label per line, each ending in ':'
		// and joined by _g1454._g1459, so "Case 1, 2" gives "Case 1:" and "Case 2:" with the same
		// indent.
		if (_g1454.Copyright_LorriVik_g1465(line.Trim(), Keywords.CaseElse))
		{
			isDefault = true;
			_g1454.Copyright_LorriVik_g1485(ref line, Keywords.CaseElse, Keywords.Default, false, false, false);
			line = line + ":";
		}
		else
		{
			isDefault = false;
			// "Is =" is stripped only for a single label without a comma, so "Case Is = 5" becomes
			// "Case 5"; spaced and unspaced endings are both tried.
			if (line.IndexOf('=') > -1 && _g1454._g1466(line.TrimStart(new char[0]), Keywords.Case + " IS =", true, false) && line.IndexOf(',') == -1)
			{
				_g1454.Copyright_LorriVik_g1485(ref line, " Is = ", " ", false, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, " Is =", " ", false, false, false);
			}
			string indent = _g1454._g1461(line);
			int k = _g1454._g1491(line, Keywords.Case, 0, false, false);
			string labelsDelimited = line.Substring(k + Keywords.Case.Length).Trim();
			string[] labels = _g1454._g1489(labelsDelimited, ',', true);
			if (labels.Length == 1)
			{
				QualifyCaseLabel(ref labelsDelimited, context);
				line = indent + Keywords.Case + " " + labelsDelimited + ":";
			}
			else
			{
				line = "";
				for (int j = 0; j < labels.Length; j++)
				{
					string label = labels[j].Trim();
					QualifyCaseLabel(ref label, context);
					line = line + indent + Keywords.Case + " " + label + ":";
					if (j < labels.Length - 1)
					{
						line = line + _g1454._g1459;
					}
				}
			}
		}
	}
	private static void QualifyCaseLabel(ref string label, _g2133 context)
	{
		// Uses only the top entry of context._g2136; an empty stack leaves the label unchanged.
		// With a non-empty _g1847 "s", a label that passes the check below and has a dotted prefix
		// accepted by _g2102._g139 changes, so "A.B" becomes "(s)A.B". Otherwise a non-empty
		// _g1848 is applied through DeclaredTypeFixer.FixEnum.
		if (context._g2136.Count > 0)
		{
			string statementIfInside = context._g2136.Peek()._g1847;
			if (statementIfInside.Length > 0)
			{
				if (Copyright_LorriVik_g645._g649(label))
				{
					int lastIndex = label.LastIndexOf('.');
					if (lastIndex > -1)
					{
						string orFromOrFor = label.Substring(0, lastIndex);
						if (_g2102._g139(orFromOrFor))
						{
							label = "(" + statementIfInside + ")" + label;
						}
					}
				}
			}
			else
			{
				string statementSelectSwitch = context._g2136.Peek()._g1848;
				if (statementSelectSwitch.Length > 0)
				{
					DeclaredTypeFixer.FixEnum(ref label, statementSelectSwitch, false, context._g2136.Peek()._g1849);
				}
			}
		}
	}
	/// <summary>
	/// Splits on '+', and for each piece accepted by _g1454._g1468 keeps its leading whitespace,
	/// drops the first and last character of its trimmed text and wraps the rest in double quotes;
	/// that piece's trailing whitespace is not carried over. Pieces are rejoined with '+'.
	/// </summary>
	public static void ConvertCharLiteralsInConcatenation(ref string expression)
	{
		string[] stringValues = _g1454._g1489(expression, '+', false);
		string expressionNoChars = "";
		for (int v = 0; v < stringValues.Length; v++)
		{
			if (_g1454._g1468(stringValues[v].Trim()))
			{
				stringValues[v] = _g1454._g1461(stringValues[v]) + "\"" + stringValues[v].Trim().Substring(1, stringValues[v].Trim().Length - 2) + "\"";
			}
			if (v > 0)
			{
				expressionNoChars += "+";
			}
			expressionNoChars += stringValues[v];
		}
		expression = expressionNoChars;
	}
	/// <summary>
	/// Replaces each backslash operator with " DorbevoIntDiv " after parenthesizing operands that
	/// pass _g1036._g1084, then calls _g1454._g1493 on the line.
	/// </summary>
	public static void ConvertIntegerDivision(ref string line)
	{
		int index = -1;
		// A backslash at position 0 also ends the scan, like no match.
		while ((index = line.IndexOf('\\', index + 1)) > 0)
		{
			if (App._g21)
			{
				return;
			}

			if (_g1454._g1497(line, index))
			{
				continue;
			}
			else if (_g1454.Copyright_LorriVik_g1465(Copyright_LorriVik_g645.Copyright_LorriVik_g650(line.Substring(0, index)), Keywords.Operator))
			{
				_g716._g732(ConversionNote.NoEquivalentToOverloadingIntegerDivision);
				break;
			}
			string leftOperandArg = _g1036._g1077(line, index, OperatorPrecedence.MultiplicativeOrHigher);
			if (leftOperandArg.Length > 0 && _g1036._g1084(leftOperandArg))
			{
				int leftIndex = _g1444._g1451(line, leftOperandArg, index);
				// Wrapping the left operand adds two characters before the backslash.
				_g1454._g1484(ref line, leftIndex, leftOperandArg.Length, "(" + leftOperandArg + ")");
			}
			string rightOperandArg = _g1036._g1076(line, index, OperatorPrecedence.MultiplicativeOrHigher);
			if (rightOperandArg.Length > 0 && _g1036._g1084(rightOperandArg))
			{
				int rightIndex = _g1444._g1453(line, rightOperandArg, index);
				_g1454._g1484(ref line, rightIndex, rightOperandArg.Length, "(" + rightOperandArg + ")");
				// index is searched again from rightIndex + rightOperandArg.Length on the changed
				// line; without right wrapping it keeps its earlier value.
				index = line.IndexOf('\\', rightIndex + rightOperandArg.Length);
			}
			// The replacement text holds no backslash, so the next search from index + 1 cannot
			// match it again.
			_g1454._g1484(ref line, index, 1, " DorbevoIntDiv ");
			_g1454._g1493(ref line);
		}
	}
}
