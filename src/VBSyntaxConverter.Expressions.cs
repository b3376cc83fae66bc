/*
 * Rewrites one line of VB-style source text toward C# syntax, with each public method taking the
 * line (or a builder) and editing it in place through inserts and substring replacements. The main
 * pass walks every "new" expression, turns any "(Of ...)" type arguments into angle brackets,
 * makes sure an argument list exists, and hands initializer braces to the collection-initializer
 * routine. Other passes add "(int)" casts around operands of bitwise and arithmetic expressions,
 * put access modifiers in front of declarations, and rewrite bound calls, Erase statements, ")("
 * indexing, character literals and string comparisons. Most scanning loops check App._g21 on each
 * pass and return at once, leaving the line partly rewritten.
 */
using System;
using System.Collections.Generic;
using System.Text;

static partial class VBSyntaxConverter
{
	/// <summary>
	/// Finds each "new " in the line and, unless it is skipped, settles its type arguments, adds a
	/// missing "()", converts any initializer and replaces the class name with its converted form.
	/// Because the line grows inside the loop, every search resumes one past the last match rather
	/// than at a stored end position.
	/// </summary>
	public static void _g1717(ref string line)
	{
		_g1454.Copyright_LorriVik_g1485(ref line, ("){}"), (") {}"), true, true, true);

		int index = -1;

		while ((index = _g1454._g1491(line, ("new "), (index + 1), false, true)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			// Occurrences whose trimmed preceding text passes _g318's check are left untouched,
			// and the loop moves on to the next match.
			if (_g318.Copyright_LorriVik_g320(line.Substring(0, index).Trim()))
			{
				continue;
			}

			string className = Copyright_LorriVik_g645._g654(line.Substring((index + (("new ").Length))));

			if (className == ("With"))
			{
				continue;
			}

			if (className == HelperClasses.ThreadSafeObjectProviderClassName)
			{
				HelperClassManager.MarkNeeded(ProgrammerHelper.ThreadSafeObjectProvider);
			}

			// Worked example: for "x = new Foo(1)", index is 4, "new ".Length is 4 and className
			// is "Foo", so the result is 11, the position of '('.
			int newAfterClassNameIndex = index + "new ".Length + className.Length;

			if (newAfterClassNameIndex < line.Length && _g1454._g1506(line, newAfterClassNameIndex) == '(')
			{
				int constructorParenIndex = line.IndexOf('(', index);
				int constructorEndParenIndex = _g229.Copyright_LorriVik_g245(line, constructorParenIndex, BracketType.Round);

				// A constructor call whose closing paren is followed by the Keywords.With token is
				// left unchanged apart from recording the converted class name.
				if (constructorEndParenIndex > -1 && _g1454.Copyright_LorriVik_g1465(Copyright_LorriVik_g645._g654(line.Substring(constructorEndParenIndex + 1)), Keywords.With))
				{
					if (className.Length > 0 && App.IsSnippet)
					{
						Copyright_LorriVik_g1540.Copyright_LorriVik_g1550(_g2102.Copyright_LorriVik_g2105(className));
					}

					continue;
				}
			}
			else if (_g1454._g1466(line.Substring(index), ("new ") + className + " " + Keywords.With, false, false))
			{
				if (className.Length > 0 && App.IsSnippet)
				{
					Copyright_LorriVik_g1540.Copyright_LorriVik_g1550(_g2102.Copyright_LorriVik_g2105(className));
				}

				continue;
			}

			// Generic parameters may already be in angle brackets, or still in the "(Of ...)"
			// form; the second case is converted first by ConvertGenericTypeArguments.
			bool isInTypeParams = (newAfterClassNameIndex < line.Length) && _g1454._g1506(line, newAfterClassNameIndex) == '<';
			bool isInVBTypeParams;
			string vbTypeParams = "";

			if (isInTypeParams)
			{
				isInVBTypeParams = true;
			}
			else
			{
				// An empty char array makes TrimStart strip whitespace, so "Foo (Of T)" is
				// detected as well as "Foo(Of T)".
				isInVBTypeParams = (newAfterClassNameIndex < line.Length) && _g1454._g1466(line.Substring(newAfterClassNameIndex).TrimStart(new char[] {}), ("(Of "), false, false);

				if (isInVBTypeParams)
				{
					// The call rewrites the line in place starting from index and returns the VB
					// parameter text, so after it returns, a '<' is expected after index for the
					// lookup below.
					ConvertGenericTypeArguments(ref line, out vbTypeParams, false, index, -1);
				}
			}

			int paramsIndex;
			char firstCharAfterTypeParams;
			int ltIndex;
			int gtIndex;

			if (isInVBTypeParams)
			{
				// If no closing '>' is found, the whole method returns, so later "new" occurrences
				// on the line are not processed.
				ltIndex = _g1454.Copyright_LorriVik_g1490(line, '<', index);
				gtIndex = _g229._g246(line, ltIndex);
				if (gtIndex > -1)
				{
					paramsIndex = gtIndex + 1;
					firstCharAfterTypeParams = _g1454._g1506(line, paramsIndex);

					if (isInTypeParams)
					{
						// Already-bracketed parameters were not captured by ConvertGenericTypeArguments, so the "<...>"
						// text is taken from the line for the initializer step below.
						vbTypeParams = line.Substring(ltIndex, (1 + gtIndex) - ltIndex);
					}
				}
				else
				{
					return;
				}
			}
			else
			{
				paramsIndex = newAfterClassNameIndex;
				firstCharAfterTypeParams = _g1454._g1506(line, paramsIndex);
			}
			
			// Computed once per occurrence, recorded in snippet mode, and used again when the name
			// in the line is replaced at the end of the '(' branch.
			string convertedClassName = _g2102.Copyright_LorriVik_g2105(className);

			if ((convertedClassName.Length > 0) && App.IsSnippet)
			{
				Copyright_LorriVik_g1540.Copyright_LorriVik_g1550(convertedClassName);
			}

			// An existing argument list or an index bracket is left alone; any other following
			// text gets "()" inserted so the construction becomes a call.
			switch (firstCharAfterTypeParams)
			{
				case '(':

					break;
				case '[':

					break;
				default:

					// When the Keywords.From token follows directly, empty "()" is inserted before
					// it so the C# construction has an argument list.
					if (_g1454._g1466(line.Substring(paramsIndex).TrimStart(new char[] {}), Keywords.From, false, false))
					{
						line = line.Insert(paramsIndex, ("()"));
						firstCharAfterTypeParams = '(';
					}
					else
					{
						if (isInVBTypeParams || firstCharAfterTypeParams == '<')
						{
							int typeParamsStartIndex = _g1454.Copyright_LorriVik_g1490(line, ("<"), index, false, false);
							gtIndex = _g229._g246(line, typeParamsStartIndex);

							if (gtIndex > -1)
							{
								// Example: "x = new List<int>" ends with '>', so "()" is appended
								// to give "x = new List<int>()".
								if (gtIndex == line.Length - 1)
								{
									line += "()";
									firstCharAfterTypeParams = '(';
								}
								else
								{
									char ch = _g1454._g1506(line, gtIndex + 1);

									if (ch == '.')
									{
										// For a nested name such as "Outer<T>.Inner", the name
										// after the dot is found, and "()" goes right after it
										// unless a '(' is already there.
										int dotIndex = line.IndexOf('.', gtIndex + 1);
										string nameAfter = _g1036._g1077(line, dotIndex, OperatorPrecedence.UnaryOps);
										int closerIndex = _g1444._g1451(line, nameAfter, dotIndex + 1) + nameAfter.Length;

										if (closerIndex == line.Length)
										{
											line += "()";
											firstCharAfterTypeParams = '(';
										}
										else
										{
											if (_g1454._g1506(line, closerIndex) != '(')
											{
												line = line.Insert(closerIndex, ("()"));
												firstCharAfterTypeParams = '(';
											}
										}
									}
									else if (ch != '(')
									{
										line = line.Insert(gtIndex + 1, ("()"));
										firstCharAfterTypeParams = '(';
									}
								}
							}
						}
						else
						{
							// Non-generic case: "x = new Foo" has paramsIndex 11, which equals the
							// length, so Insert appends, giving "x = new Foo()".
							line = line.Insert(paramsIndex, ("()"));
							firstCharAfterTypeParams = '(';
						}
					}

					break;

			}

			// Only lines that now have an argument list get initializer handling and the final
			// name replacement, so an occurrence followed by '[' keeps its unconverted class name.
			if (firstCharAfterTypeParams == '(')
			{
				int parenIndex = line.IndexOf('(', newAfterClassNameIndex);
				int closeParenIndex = _g1851._g1901(line, parenIndex);

				if (_g1454._g1466(line.Substring(closeParenIndex + 1).TrimStart(new char[] {}), Keywords.From, false, false))
				{
					if (isInVBTypeParams)
					{
						int openBraceIndex = _g1454._g1491(line, Keywords.From, closeParenIndex + 1, false, false);
						int oneAfterBraceIndex = openBraceIndex + Keywords.From.Length;

						if (oneAfterBraceIndex < line.Length && _g1454._g1506(line, oneAfterBraceIndex) == '{')
						{
							int gtBraceIndex = line.IndexOf('{', oneAfterBraceIndex);
							int gtCloseBraceIndex = _g229._g234(line, gtBraceIndex, BracketType.Curly);

							if (gtCloseBraceIndex > -1)
							{
								// The type parameter text is split into parts: one part is passed
								// as the element of a list initializer, two parts select a
								// dictionary initializer with the second part passed, and any
								// other count leaves the braces unchanged.
								List<string> typeNameParts = _g596.Copyright_LorriVik_g605(vbTypeParams);

								if (typeNameParts.Count == 1)
								{
									Copyright_LorriVik_g1540._g1571(ref line, typeNameParts[0], CollectionKind.ListType, gtBraceIndex, ref gtCloseBraceIndex);
								}
								else if (typeNameParts.Count == 2)
								{
									Copyright_LorriVik_g1540._g1571(ref line, typeNameParts[1], CollectionKind.DictionaryType, gtBraceIndex, ref gtCloseBraceIndex);
								}
							}
						}
					}
				}
				else if (_g1454._g1506(line, closeParenIndex + 1) == '{')
				{
					string bracketStr = "";
					// The text from "new" through the closing parenthesis is split by _g1378 into
					// a name and a bracket suffix, written back with the same length, and the
					// brace is then searched for after the rewritten text.
					string fullName = line.Substring(index, 1 + closeParenIndex - index);
					int fullNameLen = fullName.Length;
					_g1323._g1378(ref fullName, out bracketStr, "");
					fullName += bracketStr;
					_g1454._g1484(ref line, index, fullNameLen, fullName);
                    int braceIndex = line.IndexOf('{', index + fullName.Length);
					string initializer = _g229.Copyright_LorriVik_g230(line, braceIndex, BracketType.Curly);

					// Only a non-empty initializer is converted, and only when the bracket suffix
					// has no "][" sequence.
					if (initializer.Trim().Length > 0 && _g1444._g1451(bracketStr, ("][")) == -1) //item1[][] etc. are arrays.
					{
                        int gtCloseBraceIndexInt = _g229._g234(line, braceIndex, BracketType.Curly);
						Copyright_LorriVik_g1540._g1571(ref line, convertedClassName, CollectionKind.ArrayType, braceIndex, ref gtCloseBraceIndexInt);
					}
				}
				else if (convertedClassName == "List" || convertedClassName == ("System.Collections.Generic.List"))
				{
					string parenExpr = _g229.Copyright_LorriVik_g230(line, parenIndex, closeParenIndex).Trim();

					string arrayElementType;
					string elementType;
					string elementTypeSpecifier;
					// Applies only when the single argument is non-empty, has no top-level comma
					// split by _g1489, the class is not Array, and _g149 reports the argument's
					// element type.
					if (parenExpr.Length > 0 && _g1454._g1489(parenExpr, ',', false).Length == 1 && convertedClassName != ("System.Array") && convertedClassName != ("Array") && _g1101._g149(parenExpr, true, out arrayElementType, out elementType, out elementTypeSpecifier))
					{
						if (arrayElementType == ("System.Array") || arrayElementType == ("Array"))
						{
							if (_g1036._g1084(parenExpr))
							{
								// The closing ")" is inserted before the opening "(", so
								// parenIndex still points at the right place for the second
								// insert.
								line = line.Insert(closeParenIndex, (")"));
								line = line.Insert(parenIndex + 1, ("("));
								closeParenIndex++;
							}

							// Adds a cast in front of the argument: if _g613 yields T, the
							// argument "arr" becomes "(T[])arr".
							line = line.Insert((parenIndex + 1), ("(") + _g596._g613(vbTypeParams) + ("[])"));
						}
					}
				}

				// The replaced length is based on the original className, so this step must come
				// after every edit made to the right of it, all of which are offset from positions
				// after the name.
				_g1454._g1484(ref line, index, ("new ").Length + className.Length, ("new ") + convertedClassName);
				_g1323._g1376(ref line, index);
			}
		}
	}

	/// <summary>
	/// Returns true as soon as one of the methods rewrites the line. It returns false when the line
	/// has no '.', when endIndex is at or past the end, or when methods is null or empty; note that
	/// secondName is passed to each method last.
	/// </summary>
	public static bool Copyright_LorriVik_g950(ref string line, string firstName, string secondName, List<_g942> methods, int startIndex, int endIndex)
	{
		if (line.IndexOf('.') == -1)
		{
			return false;
		}

		if (endIndex < line.Length)
		{
			if (methods != null && methods.Count > 0)
			{
				foreach (var method in methods)
				{
					if (method.Copyright_LorriVik_g950(ref line, firstName, startIndex, endIndex, secondName))
					{
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Inserts "(int)" in front of the operand between startIndex and endIndex when the text around
	/// it is a bitwise, arithmetic or equality context. On success both ref indexes move forward by
	/// 5 ("(int)".Length), so that 4 and 7 become 9 and 12 and still cover the same operand for the
	/// caller.
	/// </summary>
	public static bool _g1718(ref string line, ref int startIndex, ref int endIndex)
	{
		// An operand followed by '.' is a member access target and is never cast.
		if (endIndex < line.Length && line[endIndex] == '.')
		{
			return false;
		}

		if (startIndex > 0)
		{
			char wc = _g1454._g1508(line, startIndex - 1);
			bool indexWhichcIsSingleCharacter = false;
			bool comparesArithmetic = false;
			int cpCastIndex = -1;

			// If the operand sits right inside '(' and is followed by ')' or an operator, the
			// character before that outer parenthesis is checked instead, and the cast then goes
			// before the parenthesis when its closing match is found.
			if (wc == '(' && endIndex < line.Length)
			{
				char wc2 = _g1454._g1506(line, endIndex);

				switch (wc2)
				{
					case ')':
					case '|':
					case '&':
					case '^':
					case '+':
					case '-':

						int preParenIndex = line.LastIndexOf('(', startIndex - 1);

						if (preParenIndex > 0)
						{
							wc = _g1454._g1508(line, preParenIndex - 1);
							int closeParenIndex = _g229._g234(line, preParenIndex, BracketType.Round);

							if (closeParenIndex > -1)
							{
								cpCastIndex = preParenIndex;
							}
						}

						break;
				}
			}
			
			// For a single '|', '&' or '^' on the left, the operand on the far side of that
			// operator is extracted and tested with _g1114, and the result decides whether to
			// cast.
			if (wc == '|' && !_g1444._g1449(line.Substring(0, startIndex).TrimEnd(new char[] {}), ("||")))
			{
				int leftOrOpIndex = line.LastIndexOf('|', startIndex - 1);
				string str = _g1036._g1076(line, leftOrOpIndex, OperatorPrecedence.None).Trim();

				indexWhichcIsSingleCharacter = _g1101._g1114(str);
			}
			else if (wc == '&' && !_g1444._g1449(line.Substring(0, startIndex).TrimEnd(new char[] {}), ("&&")))
			{
				int leftAmpIndex = line.LastIndexOf('&', startIndex - 1);
				string str = _g1036._g1076(line, leftAmpIndex, OperatorPrecedence.None).Trim();

				indexWhichcIsSingleCharacter = _g1101._g1114(str);
			}
			else if (wc == '^')
			{
				int caratIndex = line.LastIndexOf('^', startIndex - 1);
				string str = _g1036._g1076(line, caratIndex, OperatorPrecedence.None).Trim();

				indexWhichcIsSingleCharacter = _g1101._g1114(str);
			}
			else
			{
				if (wc == '~')
				{
					// For '~', text before the tilde is stripped of a trailing '(' and spaces, and
					// the operand before a preceding '&', '|' or '^' is tested the same way.
					int tildeIndex = line.LastIndexOf('~', startIndex - 1);
					string prevText = line.Substring(0, tildeIndex).TrimEnd(new char[] {});

					if (_g1444._g1447(prevText, '('))
					{
						prevText = prevText.TrimEnd('(', ' ');
					}

                    if (prevText[prevText.Length - 1] == '&' || prevText[prevText.Length - 1] == '|' || prevText[prevText.Length - 1] == '^')
                    {
                        string str = _g1036._g1076(prevText, prevText.Length - 1, OperatorPrecedence.None).Trim();
                        indexWhichcIsSingleCharacter = _g1101._g1114(str);
                    }
				}
				else if (wc == '=')
				{
					string prevText = line.Substring(0, startIndex).TrimEnd(new char[] {});

					if (_g1444._g1449(prevText, ("=="))|| _g1444._g1449(prevText, ("!=")))
					{
						// One position before the '=' of "==" or "!=", so the left-hand operand is
						// extracted. If _g1114 rejects it, the operand still counts as arithmetic
						// when splitting it on '+' or '-' gives more than one part.
						int xAssgEndIndex = line.LastIndexOf('=', startIndex - 1) - 1;
						string str = _g1036._g1076(line, xAssgEndIndex, OperatorPrecedence.None).Trim();

						comparesArithmetic = _g1101._g1114(str);

						if (!comparesArithmetic)
						{
							str = _g1036._g1083(str);

							if (_g1454._g1489(str, '+', false).Length > 1 || _g1454._g1489(str, '-', false).Length > 1)
							{
								comparesArithmetic = true;
							}
						}
					}
				}
			}

			// A '+', '-' or '/' directly on the left, or left text matching _g1701, also triggers
			// the cast.
			if (indexWhichcIsSingleCharacter || comparesArithmetic || wc == '+' || wc == '-' || wc == '/' || _g1444._g1449(line.Substring(0, startIndex).TrimEnd(new char[] {}), _g1701))
			{
				if (cpCastIndex > -1)
				{
					line = line.Insert(cpCastIndex, ("(int)"));
				}
				else
				{
					line = line.Insert(startIndex, ("(int)"));
				}

				startIndex = startIndex + ("(int)").Length;
				endIndex = endIndex + ("(int)").Length;
				return true;
			}
		}

		// Mirror of the left-side checks, applied to the character after the operand.
		if (endIndex < line.Length)
		{
			char sc = _g1454._g1506(line, endIndex);
			bool sIndexWhichcIsSingleCharacter = false;
			bool sComparesArithmetic = false;

			if (sc == '|' && !_g1444._g1448(line.Substring(endIndex).TrimStart(new char[] {}), ("||")))
			{
				int rightOrOpIndex = line.IndexOf('|', endIndex);
				string str = _g1036._g1077(line, rightOrOpIndex, OperatorPrecedence.None).Trim();

				sIndexWhichcIsSingleCharacter = _g1101._g1114(str);
			}
			else if (sc == '&' && !_g1444._g1448(line.Substring(endIndex).TrimStart(new char[] {}), ("&&")))
			{
				int rightAmpIndex = line.IndexOf('&', endIndex);
				string str = _g1036._g1077(line, rightAmpIndex, OperatorPrecedence.None).Trim();

				sIndexWhichcIsSingleCharacter = _g1101._g1114(str);
			}
			else if (sc == '^')
			{
				int caratIndex = line.IndexOf('^', endIndex);
				string str = _g1036._g1077(line, caratIndex, OperatorPrecedence.None).Trim();

				sIndexWhichcIsSingleCharacter = _g1101._g1114(str);
			}
			else if (sc == '=')
			{
				string tailStr = line.Substring(endIndex).TrimStart(new char[] {});

				if (_g1444._g1448(tailStr, ("==")) || _g1444._g1448(tailStr, ("!=")))
				{
					int yAssgStartIndex = line.IndexOf('=', endIndex) + 1;
					string str = _g1036._g1077(line, yAssgStartIndex, OperatorPrecedence.None).Trim();

					sComparesArithmetic = _g1101._g1114(str);

					if (!sComparesArithmetic)
					{
						str = _g1036._g1083(str);

						if (_g1454._g1489(str, '+', false).Length > 1 || _g1454._g1489(str, '-', false).Length > 1)
						{
							sComparesArithmetic = true;
						}
					}
				}
			}

			if (sIndexWhichcIsSingleCharacter || sComparesArithmetic || sc == '+' || sc == '-' || sc == '/' || _g1444._g1448(line.Substring(endIndex).TrimStart(new char[] {}), _g1701))
			{
				// The cast is skipped here when "(int)" already precedes the operand, which
				// prevents a doubled cast.
				if (startIndex <= 0 || !_g1444._g1449(line.Substring(0, startIndex).TrimEnd(new char[] {}), ("(int)")))
				{
					line = line.Insert(startIndex, ("(int)"));
					startIndex = startIndex + ("(int)").Length;
					endIndex = endIndex + ("(int)").Length;
					return true;
				}
			}
		}

		return false;
	}

	public static void _g1719(ref string line)
	{
		int originalLength = line.Length;
		// Counts only leading spaces: for "    int x;" the lengths are 10 and 6, so the modifier
		// goes in at index 4 and the indentation is kept.
		int insertIndex = originalLength - line.TrimStart(' ').Length;

		line = line.Insert(insertIndex, Keywords.Public + " ");
	}

	/// <summary>
	/// Same indentation-preserving insert as above, choosing the internal modifier for DllImport
	/// declarations and public otherwise.
	/// </summary>
	public static void Copyright_LorriVik_g1720(ref string myDeclaration, bool isDllImport)
	{
		int originalLength = myDeclaration.Length;
		int insertIndex = originalLength - myDeclaration.TrimStart(' ').Length;

		if (isDllImport)
		{
			myDeclaration = myDeclaration.Insert(insertIndex, Keywords.Internal + " ");
		}
		else
		{
			myDeclaration = myDeclaration.Insert(insertIndex, Keywords.Public + " ");
		}
	}

	/// <summary>
	/// Does nothing when the block start is -1 or there are no statements. Otherwise it inserts the
	/// conversion note, the joined statements and a trailing _g1459 at the block start, then clears
	/// the list so a later call cannot insert them again.
	/// </summary>
	public static void _g1721(StringBuilder builder, List<_g2476> localStaticVarsInitStmts, int localsBlockStartIndex)
	{
		if (localsBlockStartIndex > -1 && localStaticVarsInitStmts.Count > 0)
		{
			string initStmts = "";
			_g716.Copyright_LorriVik_g735(ref initStmts, ConversionNote.FormerlyVBStaticLocalVariables);

			if (initStmts.Length > 0)
			{
				initStmts = _g1454._g1459 + initStmts;
			}

			initStmts += _g2476._g2477(localStaticVarsInitStmts);
			builder.Insert(localsBlockStartIndex, (initStmts + _g1454._g1459));
			localStaticVarsInitStmts.Clear();
		}
	}

	public static void _g1722(ref string line)
	{
		if (line.IndexOf('(') > -1)
		{
			// The space after the parenthesis is removed before the bound calls are converted, so
			// both spellings reach ConvertBoundFunction in the same form.
			_g1454.Copyright_LorriVik_g1485(ref line, ("UBound( "), ("UBound("), true, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, ("LBound( "), ("LBound("), true, false, false);
			ConvertBoundFunction(ref line, ("Microsoft.VisualBasic.Information.UBound"));
			ConvertBoundFunction(ref line, ("Microsoft.VisualBasic.Information.LBound"));
		}

		if (_g1454._g1466(line.TrimStart(new char[] {}), Keywords.Erase, false, false))
		{
			_g1454.Copyright_LorriVik_g1485(ref line, Keywords.Erase + " ", "", false, false, false);
			string[] declarations = _g1454._g1489(line, ',', false);

			// A single name gets " = " plus the value appended and no semicolon. Several names, as
			// in "Erase a, b", are rebuilt as separate statements, each with the declaration
			// prefix from _g1461 and a closing ";", joined by _g1459.
			if (declarations.Length == 1)
			{
				line += " = " + _g2229.Copyright_LorriVik_g2415;
				return;
			}

			string dimOrStatic = _g1454._g1461(line);
			line = "";

			for (int i = 0; i < declarations.Length; i++)
			{
				if (i > 0)
				{
					line += _g1454._g1459;
				}

				line = line + dimOrStatic + declarations[i].Trim() + " = " + _g2229.Copyright_LorriVik_g2415 + ";";
			}
		}
	}

	/// <summary>
	/// Handles each ")(" pair: a call result that is then indexed either gets ".ElementAtOrDefault"
	/// inserted between the two parentheses or is passed to _g1362 at the second parenthesis. A
	/// later loop does the same _g1362 step after each _g2229._g2417 call token.
	/// </summary>
	public static void _g1723(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}

		int index = -1;

		while ((index = _g1454.Copyright_LorriVik_g1490(line, (")("), index + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int startParenIndex = _g229.Copyright_LorriVik_g235(line, index, BracketType.Round);

			if (startParenIndex > 0)
			{
				char ch = _g1454._g1508(line, startParenIndex - 1);

				// Applies only when the group's opening parenthesis is preceded by a letter or
				// digit, or when the ')' closes right after '}'. A group starting at position 0 is
				// skipped by the check above.
				if (_g1454._g1508(line, index - 1) == '}' || char.IsLetter(ch) || char.IsDigit(ch))
				{
					string leftStr = Copyright_LorriVik_g645.Copyright_LorriVik_g650(line.Substring(0, startParenIndex));

					if (!_g666._g678(leftStr) && !_g666._g674(leftStr))
					{
						if (_g2112._g2119(leftStr))
						{
							line = line.Insert(index + 1, (".ElementAtOrDefault"));
						}
						else
						{
							_g1323._g1362(ref line, index + 1, 1);
						}
					}
				}
			}
		}

		int indexPlus = -1;

		while ((indexPlus = _g1454._g1491(line, _g2229._g2417 + "(", indexPlus + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			if (App._g42 == SourceLanguage.JavaCode)
			{
				if (_g1444._g1448(line.TrimStart(new char[] {}), _g2229._g2417 + "("))
				{
					int parenIndex = line.IndexOf('(');
					int closeParenIndex = _g229._g234(line, parenIndex, BracketType.Round);

					// For Java source, a line that begins with the token and whose call closes
					// just before the last character is skipped.
					if (closeParenIndex == line.Length - 2)
					{
						continue;
					}
				}
			}
			else
			{
				if (_g1454._g1508(line, indexPlus - 1) == ':')
				{
					continue;
				}
			}

			int newStartIndex = indexPlus + _g2229._g2417.Length;
			_g1323._g1362(ref line, newStartIndex, 1);
		}
	}

	public static void _g1724(ref string line)
	{
		int index = -1;

		// Searches a copy with double quotes turned into single quotes, so a VB literal written
		// with double quotes followed by c is found. Replacing one character with one character
		// keeps the indexes valid for the real line.
		while ((index = _g1454.Copyright_LorriVik_g1490(line.Replace(("\""), ("'")), ("'c"), index + 1, true, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			if (!_g1454._g1497(line, index + 1))
			{
				int startQuoteIndex = _g1454._g1483(line.Substring(0, index + 1));

				if (startQuoteIndex > -1)
				{
					// Example: in x = "a"c the match is at 6; if the start quote is at 4, charLen
					// is 4 and covers the whole literal, charLiteral is "a", and the text becomes
					// 'a'. A literal quote character is escaped with a backslash.
					int charLen = 2 + index - startQuoteIndex;
					string charLiteral = line.Substring((startQuoteIndex + 1), charLen - 3);

					if (charLiteral == ("'"))
					{
						charLiteral = ("\\'");
					}

					_g1454._g1484(ref line, startQuoteIndex, charLen, ("'") + charLiteral + ("'"));
				}
			}
		}

		index = -1;

		while ((index = _g1454.Copyright_LorriVik_g1490(line, '\'', index + 1)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int firstQuoteIndex;

			// The closing quote is looked for at index+2 for a plain character and at index+3 for
			// an escaped one. If neither matches, the method returns and the rest of the line is
			// not scanned.
			if (index + 2 < line.Length && line[index + 2] == '\'')
			{
				firstQuoteIndex = index + 2;
			}
			else
			{
				if (index + 3 < line.Length && line[index + 3] == '\'' && line[index + 1] == '\\')
				{
					firstQuoteIndex = index + 3;
				}
				else
				{
					firstQuoteIndex = -1;
				}
			}

			if (firstQuoteIndex > -1)
			{
				// A character literal that is joined to a string with '+' on either side is turned
				// into a one-character string by changing both quotes.
				if ((_g1444._g1449(_g1444.Copyright_LorriVik_g1445(line.Substring(0, index)), ("\"+"))) || (_g1444._g1448(_g1444.Copyright_LorriVik_g1445(line.Substring(firstQuoteIndex + 1)), ("+\""))))
				{
					_g1454._g1484(ref line, index, 1, ("\""));
					_g1454._g1484(ref line, firstQuoteIndex, 1, ("\""));
				}

				// Jumps to the closing quote so that it is not taken as the next opening quote.
				index = firstQuoteIndex;
			}
			else
			{
				return;
			}
		}
	}

	public static void Copyright_LorriVik_g1725(ref string line)
	{
		if (line.IndexOf('>') == -1 && line.IndexOf('<') == -1)
		{
			return;
		}

		for (int index = 0; index < _m6.Length; index++)
		{
			// Each operator in _m6 first gets a space added before a directly following quote, so
			// the search below finds one spacing only.
			_g1454.Copyright_LorriVik_g1485(ref line, _m6[index] + ("\""), _m6[index] + (" \""), true, false, false);
			int searchIndex = -1;

			// The "> 0" test also ends the loop for a match at position 0, which has no left
			// operand.
			while ((searchIndex = _g1454.Copyright_LorriVik_g1490(line, _m6[index] + (" \""), searchIndex + 1, false, false)) > 0)
			{
				if (App._g21)
				{
					return;
				}

				char lastChar = _g1454._g1508(line, searchIndex - 1);

				// A '>' directly after '=' is skipped, and so is any operator that directly
				// follows a quote character.
				if (lastChar != '=' || _m6[index] != (">"))
				{
					if (lastChar.ToString() != ("\""))
					{
						string charStr = _g1036._g1077(line, (searchIndex + _m6[index].Length) - 1, OperatorPrecedence.None);
						int secondQuoteIndex = _g1444._g1451(line, charStr, searchIndex);
						int afterSecondQuote = secondQuoteIndex + charStr.Length;
						string firstOperand = _g1036._g1076(line, searchIndex, OperatorPrecedence.None).Trim();
						int firstOperandStartIndex = _g1444._g1453(line, firstOperand, searchIndex);
						// Replaces the span from the left operand through the right one: a < "b"
						// becomes a.CompareTo("b") < 0. The new text has no operator followed by a
						// quote, so the loop does not match it again.
						_g1454._g1484(ref line, firstOperandStartIndex, afterSecondQuote - firstOperandStartIndex, firstOperand + (".CompareTo(") + charStr + (") ") + _m6[index] + (" 0"));
					}
				}
			}
		}
	}
}
