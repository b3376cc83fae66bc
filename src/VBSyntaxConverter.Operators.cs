/*
 * Rewrites one line of converted VB text in place through a ref string, turning VB operators and
 * built-ins into C-style forms. IIf and If calls become ?? or ?: expressions, and Xor, And, Or,
 * Not, Is and <> become symbolic operators. Self-assignments become compound or increment forms,
 * and leading access modifiers become Keywords.Public. Most scans are index loops that resume just
 * past the last match and return as soon as App._g21 is set, which can leave a line partly
 * rewritten. The method taking a PrimitiveType target calls _g1752 with minimal false first, so
 * Xor, And, Or and Not are rewritten before its Pow and Asc handling.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal static partial class VBSyntaxConverter
{
	public static void _g1748(ref string line)
	{
		// Without a '(' the line holds no call, so neither pass below has anything to rewrite.
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.Length > "Microsoft.VisualBasic.Interaction.IIf".Length)
		{
			int iifIndex = -1;
			// The first pass only renames a three-argument IIf to the If keyword text, so the
			// second pass below converts both spellings the same way.
			while (line.Length > iifIndex + 1 && (iifIndex = _g1454._g1491(line, "Microsoft.VisualBasic.Interaction.IIf(", iifIndex + 1, false, false)) > -1)
			{
				if (App._g21)
				{
					return;
				}
				int openIndex = iifIndex + "Microsoft.VisualBasic.Interaction.IIf".Length;
				string arguments = _g229.Copyright_LorriVik_g230(line, openIndex, BracketType.Round).Trim();
				if (arguments.Length != 0)
				{
					string[] argumentList = _g1454._g1489(arguments, ',', false);
					// Only exactly three arguments are renamed; for example, IIf(a, b) is left
					// alone.
					if (argumentList.Length == 3)
					{
						_g1454._g1484(ref line, iifIndex, "Microsoft.VisualBasic.Interaction.IIf".Length, _g1454._g1474(Keywords.If));
					}
				}
			}
		}
		if (_g1454.Copyright_LorriVik_g1490(line, Keywords.If, 0, false, false) == -1)
		{
			return;
		}
		// Returns when _g2478._g981 holds for the If keyword text, leaving every If call
		// untouched.
		if (_g2478._g981(_g1454._g1474(Keywords.If)))
		{
			return;
		}
		int callIndex = -1;
		while (line.Length > callIndex + 1 && (callIndex = _g1454._g1491(line, Keywords.If + "(", callIndex + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}
			// A call at the start of the line, or one preceded only by the text in Keywords.Else,
			// is skipped here; it has no value to assign, so it is not treated as an expression.
			if (callIndex != 0 && line.Substring(0, callIndex).Trim().Length != 0 && !(line.Substring(0, callIndex).Trim() == Keywords.Else))
			{
				int openIndex = line.IndexOf('(', callIndex);
				string arguments = _g229.Copyright_LorriVik_g230(line, openIndex, BracketType.Round);
				if (arguments.Trim().Length != 0)
				{
					int closeIndex = _g229._g234(line, openIndex, BracketType.Round);
					string[] argumentList = _g1454._g1489(arguments, ',', false);
					// Extra parentheses are dropped in only two cases: the call is the entire
					// right side of a plain assignment, or it is the sole content of an enclosing
					// pair of brackets.
					bool needsParentheses = true;
					if (callIndex > 0)
					{
						char previousChar = _g1454._g1508(line, callIndex - 1);
						if (previousChar == '=')
						{
							int equalsIndex = line.LastIndexOf('=', callIndex - 1);
							// Excludes "==", "!=", "<=" and ">=", where the call is an operand of a
							// comparison and still needs its own parentheses.
							if (equalsIndex > 0 && line[equalsIndex - 1] != '=' && line[equalsIndex - 1] != '!' && line[equalsIndex - 1] != '<' && line[equalsIndex - 1] != '>')
							{
								// Only a trailing ';' may follow the call. For example, in "x =
								// If(a, b);" the call's closing bracket is the last character once
								// ';' is trimmed, so the result is "x = a ?? b;" with no extra
								// brackets.
								if (closeIndex == line.TrimEnd(new char[] { ';' }).Length - 1)
								{
									needsParentheses = false;
								}
							}
						}
						else if (previousChar == '(')
						{
							int outerOpenIndex = line.LastIndexOf('(', callIndex - 1);
							// For example, in "f(If(a, b))" the outer '(' closes right after
							// closeIndex, so the outer brackets already group the result.
							if (_g229._g234(line, outerOpenIndex, BracketType.Round) == closeIndex + 1)
							{
								needsParentheses = false;
							}
						}
					}
					switch (argumentList.Length)
					{
						case 2:
							string coalesce;
							// For two arguments, C# output (App._g42) uses ??, and every other
							// target spells it out with the _g2229 value. For example, "y = If(a,
							// b)" becomes "y = a != V ? a : b", where V is that value.
							if (App._g42 == SourceLanguage.CSharpCode)
							{
								coalesce = (needsParentheses ? "(" : "") + argumentList[0].Trim() + " ?? " + argumentList[1].Trim() + (needsParentheses ? ")" : "");
							}
							else if (_g1036._g1084(argumentList[0].Trim()))
							{
								coalesce = (needsParentheses ? "(" : "") + "(" + argumentList[0].Trim() + ") != " + _g2229.Copyright_LorriVik_g2415 + " ? " + argumentList[0].Trim() + " : " + argumentList[1].Trim() + (needsParentheses ? ")" : "");
							}
							else
							{
								coalesce = (needsParentheses ? "(" : "") + argumentList[0].Trim() + " != " + _g2229.Copyright_LorriVik_g2415 + " ? " + argumentList[0].Trim() + " : " + argumentList[1].Trim() + (needsParentheses ? ")" : "");
							}
							// The replaced length runs from the keyword through the closing
							// bracket inclusive, so the whole call, arguments included, is swapped
							// for the new expression.
							_g1454._g1484(ref line, callIndex, 1 + closeIndex - callIndex, coalesce);
							break;
						case 3:
							if (line.Substring(0, callIndex).Trim().Length == 0)
							{
								line = _g1454._g1461(line) + Keywords.Var + " " + Copyright_LorriVik_g1540._g1567 + " = " + line.TrimStart(new char[0]);
								callIndex = _g1454._g1491(line, _g1454._g1474(Keywords.If) + "(", callIndex + 1, false, true);
								openIndex = callIndex + Keywords.If.Length;
								closeIndex = _g229._g234(line, openIndex, BracketType.Round);
							}
							string conditional;
							// This follows the same rule as the two-argument case: a condition
							// that passes _g1036._g1084 is wrapped, giving "(c) ? t : f" instead
							// of "c ? t : f".
							if (_g1036._g1084(argumentList[0].Trim()))
							{
								conditional = (needsParentheses ? "(" : "") + "(" + argumentList[0].Trim() + ") ? " + argumentList[1].Trim() + " : " + argumentList[2].Trim() + (needsParentheses ? ")" : "");
							}
							else
							{
								conditional = (needsParentheses ? "(" : "") + argumentList[0].Trim() + " ? " + argumentList[1].Trim() + " : " + argumentList[2].Trim() + (needsParentheses ? ")" : "");
							}
							_g1454._g1484(ref line, callIndex, 1 + closeIndex - callIndex, conditional);
							break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Closes a block in place: the line becomes its leading text from _g1454._g1461 plus "}",
	/// depth drops by one and blockType becomes VbBlockType.ForBlock. blockStack must be non-empty,
	/// because Stack.Pop throws InvalidOperationException on an empty stack.
	/// </summary>
	public static void _g1749(ref string line, ref VbBlockType blockType, ref int depth, System.Collections.Generic.Stack<string> blockStack, List<string> lines, ref int lineIndex)
	{
		line = _g1454._g1461(line) + "}";
		blockType = VbBlockType.ForBlock;
		depth = depth - 1;
		blockStack.Pop();
	}

	public static void Copyright_LorriVik_g1750(ref string line, List<string> lines, int lineIndex, PrimitiveType targetType)
	{
		int equalsIndex = line.IndexOf('=');
		// Only a line with '=' gets its value rewritten; the comma handling at the end applies
		// either way.
		if (equalsIndex > -1)
		{
			_g1752(ref line, false);
			_g1742(ref line);
			_g1743(ref line);
			int powIndex = -1;
			// Folds powers of two into constants. For example, "System.Math.Pow(2, 8)" becomes
			// "256" when _g808._g812 accepts the exponent text.
			while ((powIndex = _g1454._g1491(line, "System.Math.Pow(", powIndex + 1, false, true)) > -1)
			{
				if (App._g21)
				{
					return;
				}
				int openIndex = line.IndexOf('(', powIndex);
				int closeIndex = _g229._g234(line, openIndex, BracketType.Round);
				if (closeIndex > -1)
				{
					string arguments = _g229.Copyright_LorriVik_g230(line, openIndex, closeIndex).Trim();
					string[] argumentList = _g1454._g1489(arguments, ',', false);
					// The base must be exactly the text "2"; any other base, or a call with a
					// different argument count, is kept as a call.
					if (argumentList.Length == 2 && argumentList[0].Trim() == "2")
					{
						string exponent = argumentList[1].Trim();
						if (_g808._g812(exponent))
						{
							try
							{
								long power = (long)System.Math.Pow(2, System.Convert.ToDouble(exponent));
								_g1454._g1484(ref line, powIndex, 1 + closeIndex - powIndex, power.ToString());
							}
							catch
							{
							}
						}
					}
				}
			}
			_m13(ref line);
			Copyright_LorriVik_g2025._g2048(ref line);
			// The '=' is found again because the rewrites above can shift its position.
			equalsIndex = line.IndexOf('=');
			string rightSide = line.Substring(equalsIndex + 1).Trim();
			// An Asc or AscW call counts only when its closing bracket is the last character of
			// the right side.
			if (_g1444._g1448(rightSide, "AscW(") || _g1444._g1448(rightSide, "Asc("))
			{
				int ascOpenIndex = rightSide.IndexOf('(');
				int ascCloseIndex = _g229._g234(rightSide, ascOpenIndex, BracketType.Round);
				if (ascCloseIndex > -1 && ascCloseIndex == rightSide.Length - 1)
				{
					string ascArgument = _g229.Copyright_LorriVik_g230(rightSide, ascOpenIndex, ascCloseIndex);
					// When _g1454._g1471 holds, the argument's first and last characters are
					// swapped for single quotes; for example, "A" in double quotes becomes 'A'.
					if (_g1454._g1471(ascArgument))
					{
						ascArgument = "'" + ascArgument.Substring(1, ascArgument.Length - 2) + "'";
					}
					// Java output writes the value as a bracketed argument after the name, so "Red
					// = 5" becomes "Red(5)".
					if (App._g42 == SourceLanguage.JavaCode)
					{
						line = line.Substring(0, equalsIndex).TrimEnd(new char[0]) + "(" + ascArgument + ")";
					}
					else
					{
						line = line.Substring(0, equalsIndex).TrimEnd(new char[0]) + " = " + ascArgument;
					}
				}
			}
			else if (App._g42 == SourceLanguage.JavaCode)
			{
				line = line.Substring(0, equalsIndex).TrimEnd(new char[0]) + "(" + line.Substring(equalsIndex + 1).TrimStart(new char[0]) + ")";
			}
			// rightSide still holds the text from before the Java rewrite, so the literal check
			// sees the bare value.
			if (_g808._g841(rightSide))
			{
				equalsIndex = line.IndexOf('=');
				bool isLiteral;
				PrimitiveType literalType = _g808.Copyright_LorriVik_g845(rightSide, SourceLanguage.VBCode, out isLiteral);
				if (isLiteral)
				{
					// A literal wider than the target type gets an explicit narrowing cast when the
					// line still holds an '=', e.g. a long literal assigned to an int becomes
					// "= (int)literal".
					if (equalsIndex > -1 && targetType == PrimitiveType.Int)
					{
						if (literalType == PrimitiveType.UnsignedInt || literalType == PrimitiveType.Long || literalType == PrimitiveType.UnsignedLong)
						{
							line = line.Substring(0, equalsIndex).TrimEnd(new char[0]) + " = (int)" + rightSide;
						}
					}
					else if (equalsIndex > -1 && targetType == PrimitiveType.UnsignedInt)
					{
						if (literalType == PrimitiveType.Long || literalType == PrimitiveType.UnsignedLong)
						{
							line = line.Substring(0, equalsIndex).TrimEnd(new char[0]) + " = (uint)" + rightSide;
						}
					}
					else if (equalsIndex > -1 && targetType == PrimitiveType.Long)
					{
						if (literalType == PrimitiveType.UnsignedLong)
						{
							line = line.Substring(0, equalsIndex).TrimEnd(new char[0]) + " = (long)" + rightSide;
						}
					}
				}
				else
				{
					// When the right side is not a literal, the line is passed on to _g2025 for
					// further rewriting.
					Copyright_LorriVik_g2025.Copyright_LorriVik_g2035(ref line);
				}
			}
		}
		// When no next line is found (-1), no comma is added.
		int nextIndex = _g1036._g1069(lines, lineIndex + 1);
		// A comma is appended unless the next line found by _g1036._g1069 starts with
		// Keywords.EndEnum, so the entries form a comma-separated list and the last one has no comma.
		if (nextIndex > -1 && !_g1454._g1466(lines[nextIndex].Trim(), Keywords.EndEnum, false, false))
		{
			line = line + ",";
		}
	}

	public static void _g1751(ref string line, bool skipEquality)
	{
		// With skipEquality set, the '=' scan is skipped, but the Is, IsNot and <> rewrites below
		// still run.
		if (!skipEquality && line.IndexOf('=') > -1)
		{
			// Starting at -2 makes the first search begin at index 0. Each later search starts two
			// past the previous '=', which skips the second character of an "==" just written.
			int equalsIndex = -2;
			int assignmentIndex = -1;
			do
			{
				int previousIndex = equalsIndex;
				equalsIndex = _g1454.Copyright_LorriVik_g1490(line, '=', previousIndex + 2);
				if (equalsIndex > 0)
				{
					// Only the first '=' that is outside both curly and round brackets is recorded
					// as the assignment. _g1851._g1898 then decides for each '=' whether it
					// becomes "==".
					if (assignmentIndex == -1 && !_g229._g237(line, equalsIndex, BracketType.Curly) && !_g229._g237(line, equalsIndex, BracketType.Round))
					{
						assignmentIndex = equalsIndex;
					}
					if (_g1851._g1898(line, equalsIndex, assignmentIndex))
					{
						_g1454._g1484(ref line, equalsIndex, 1, "==");
					}
				}
				if (App._g21)
				{
					return;
				}
			} while (equalsIndex > -1);
		}
		_m16(ref line);
		_g1454._g1486(ref line, Keywords.IsNot, "!=", true, false, false);
		_g1454._g1486(ref line, Keywords.Is, "==", true, false, false);
		if (line.IndexOf('<') > -1)
		{
			// The forms with a leading space are replaced first. Otherwise "a <> b" would turn
			// into "a  != b" with a doubled space.
			_g1454.Copyright_LorriVik_g1485(ref line, " <>", " !=", true, true, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "<>", " !=", true, true, false);
			_g1454.Copyright_LorriVik_g1485(ref line, " ><", " !=", true, true, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "><", " !=", true, true, false);
		}
	}

	public static void _g1752(ref string line, bool minimal)
	{
		int powerIndex = -1;
		while ((powerIndex = _g1454.Copyright_LorriVik_g1490(line, Keywords.Xor, powerIndex + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}
			// Xor always becomes '^'. With minimal false, an operand that passes _g1036._g1084 is
			// also wrapped in brackets.
			_g1454._g1484(ref line, powerIndex, Keywords.Xor.Length, "^");
			if (!minimal)
			{
				string leftOperand = _g1036._g1076(line, powerIndex, OperatorPrecedence.LogicalOrHigher);
				if (_g1036._g1084(leftOperand))
				{
					int leftStart = _g1444._g1453(line, leftOperand, powerIndex);
					line = line.Insert(leftStart + leftOperand.Length, ")");
					line = line.Insert(leftStart, "(");
					// Both inserted brackets land before the operator, so its index moves right by
					// two.
					powerIndex += 2;
				}
				string rightOperand = _g1036._g1077(line, powerIndex, OperatorPrecedence.LogicalOrHigher);
				if (_g1036._g1084(rightOperand))
				{
					int rightStart = _g1444._g1451(line, rightOperand, powerIndex);
					line = line.Insert(rightStart + rightOperand.Length, ")");
					line = line.Insert(rightStart, "(");
				}
			}
		}
		if (Copyright_LorriVik_g1635.Copyright_LorriVik_g1640)
		{
			string keyword;
			// Pass 1 handles And and pass 2 handles Or. Each one picks the short-circuit or the
			// bitwise symbol according to the operand types.
			for (int pass = 1; pass <= 2; pass++)
			{
				if (pass == 1)
				{
					keyword = Keywords.And;
				}
				else
				{
					keyword = Keywords.Or;
				}
				int keywordIndex = -1;
				while ((keywordIndex = _g1454._g1491(line, keyword, keywordIndex + 1, false, false)) > -1)
				{
					if (App._g21)
					{
						return;
					}
					// A line beginning with '#' always gets && or ||, with no type check.
					if (_g1444._g1446(line.TrimStart(new char[0]), '#'))
					{
						if (keyword == Keywords.And)
						{
							_g1454._g1484(ref line, keywordIndex, keyword.Length, "&&");
						}
						else if (keyword == Keywords.Or)
						{
							_g1454._g1484(ref line, keywordIndex, keyword.Length, "||");
						}
					}
					else
					{
						// The right operand's result overrides the left's. If the left type passes
						// _g1101._g1126 but the right one also passes and a _g2478 or _g372 check
						// matches it, isLogical ends false. If the right type fails _g1101, the
						// left operand's result stands.
						bool isLogical = false;
						string leftExpression = _g1036._g1076(line, keywordIndex, OperatorPrecedence.None).Trim();
						if (leftExpression.Length > 0)
						{
							string leftType;
							string leftSubtype;
							string leftRest;
							if (_g1101._g149(leftExpression, true, out leftType, out leftSubtype, out leftRest) && _g1101._g1126(leftType, leftSubtype))
							{
								isLogical = true;
							}
						}
						string rightExpression = _g1036._g1077(line, keywordIndex + keyword.Length, OperatorPrecedence.None);
						if (rightExpression.Length > 0)
						{
							string rightType;
							string rightSubtype;
							string rightRest;
							if (_g1101._g149(rightExpression.Trim(), true, out rightType, out rightSubtype, out rightRest) && _g1101._g1126(rightType, rightSubtype))
							{
								if (_g2478._g997(rightExpression) || _g372.Copyright_LorriVik_g375._g113(rightExpression) || _g372._g374._g113(rightExpression))
								{
									isLogical = false;
								}
								else
								{
									isLogical = true;
								}
							}
						}
						if (keyword == Keywords.And)
						{
							if (isLogical)
							{
								_g1454._g1484(ref line, keywordIndex, keyword.Length, "&&");
							}
							else
							{
								_g1454._g1484(ref line, keywordIndex, keyword.Length, "&");
							}
						}
						else if (keyword == Keywords.Or)
						{
							if (isLogical)
							{
								_g1454._g1484(ref line, keywordIndex, keyword.Length, "||");
							}
							else
							{
								_g1454._g1484(ref line, keywordIndex, keyword.Length, "|");
							}
						}
					}
				}
			}
		}
		else
		{
			// With the _g1635 flag unset, And and Or always become the bitwise & and |.
			_g1454._g1486(ref line, Keywords.Or, "|", true, false, false);
			_g1454._g1486(ref line, Keywords.And, "&", true, false, false);
		}
		_g1454._g1486(ref line, Keywords.OrElse, "||", true, false, false);
		_g1454._g1486(ref line, Keywords.AndAlso, "&&", true, false, false);
		int notIndex = -1;
		while (line.Length > notIndex + 1 && (notIndex = _g1454._g1491(line, Keywords.Not, notIndex + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}
			// In minimal mode isBitwise stays false, so every Not becomes '!'.
			bool isBitwise = false;
			if (!minimal)
			{
				int remainderStart = notIndex + Keywords.Not.Length + 1;
				string remainder = line.Substring(remainderStart).TrimEnd(new char[] { ')' });
				bool hasTypeCheck = _g1454._g1491(line, Keywords.From, 0, false, false) > -1 || _g1454._g1491(line, Keywords.Aggregate, 0, false, false) > -1;
				// A "Not" on a line with a type check, whose remainder holds Keywords.Select,
				// becomes "!" without checking the operand's type.
				if (hasTypeCheck && _g1454._g1491(remainder, Keywords.Select, 0, false, false) > -1)
				{
					_g1454._g1484(ref line, notIndex, Keywords.Not.Length, "!");
					continue;
				}
				// The operand after Not makes the operator '~' when one of _g808's checks or
				// _g2102._g117 accepts it. It also does so when its type from _g1101._g149 passes
				// the integer-type checks or is BigInteger, bare or qualified.
				string operand = _g1036._g1077(line, notIndex + Keywords.Not.Length - 1, OperatorPrecedence.EqualityOrHigher);
				if (operand.Length > 0)
				{
					int operandIndex = _g1444._g1451(line, operand, notIndex + Keywords.Not.Length);
					if (_g808.Copyright_LorriVik_g810(operand))
					{
						isBitwise = true;
					}
					else if (_g2102._g117(operand))
					{
						isBitwise = true;
					}
					else
					{
						string operandType;
						string operandSubtype;
						string operandRest;
						if (_g1101._g149(operand, true, out operandType, out operandSubtype, out operandRest) && (_g1101.Copyright_LorriVik_g1125(operandType, operandSubtype) || _g1851._g1909(operandType, operandSubtype) || operandType == "BigInteger" || _g1444._g1449(operandType, ".BigInteger")))
						{
							isBitwise = true;
						}
					}
					// Wrapping an operand that passes _g1036._g1084 keeps '~' or '!' applied to
					// the whole operand.
					if (_g1036._g1084(operand))
					{
						_g1454._g1484(ref line, operandIndex, operand.Length, "(" + operand.Trim() + ")");
					}
				}
			}
			if (isBitwise)
			{
				_g1454._g1484(ref line, notIndex, Keywords.Not.Length, "~");
			}
			else
			{
				_g1454._g1484(ref line, notIndex, Keywords.Not.Length, "!");
			}
		}
		int negationIndex = -1;
		// Normalizing "! (" to "!(" lets the loop below match both spacings.
		_g1454.Copyright_LorriVik_g1485(ref line, "! (", "!(", true, false, false);
		while ((negationIndex = _g1454.Copyright_LorriVik_g1490(line, "!(", negationIndex + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}
			int openIndex = line.IndexOf('(', negationIndex);
			string innerText = _g229.Copyright_LorriVik_g230(line, openIndex, BracketType.Round);
			// A negated null-style test is folded into an inequality. For example, "!(x
			// Keywords.Is V)" becomes "x != V": the replaced span also takes the closing bracket,
			// and the leading "!(" is then removed.
			if (_g1454._g1467(innerText, Keywords.Is + " " + _g2229.Copyright_LorriVik_g2415, false, false) || _g1454._g1467(innerText, "== " + _g2229.Copyright_LorriVik_g2415, true, false))
			{
				int closeIndex = _g229._g234(line, openIndex, BracketType.Round);
				int comparisonIndex = _g1454._g1494(line, Keywords.Is + " " + _g2229.Copyright_LorriVik_g2415, closeIndex, false, false);
				if (comparisonIndex == -1 || comparisonIndex < openIndex)
				{
					comparisonIndex = _g1454._g1494(line, "== " + _g2229.Copyright_LorriVik_g2415, closeIndex, false, true);
				}
				string subject = line.Substring(openIndex + 1, comparisonIndex - (openIndex + 1));
				// The subject must be a single token; "!(a.b c Is V)" stays as written.
				if (subject.Trim().IndexOf(' ') == -1)
				{
					_g1454._g1484(ref line, comparisonIndex, 1 + (Keywords.Is + " " + _g2229.Copyright_LorriVik_g2415).Length, "!= " + _g2229.Copyright_LorriVik_g2415);
					line = line.Remove(negationIndex, "!(".Length);
				}
			}
		}
	}

	public static void _g1753(ref string line)
	{
		int equalsIndex = _g1454.Copyright_LorriVik_g1490(line, '=', 0);
		if (equalsIndex == -1)
		{
			return;
		}
		// "x = x & y" becomes "x &= y" only when the right side starts with the target and the
		// rest contains no further &, |, ^ or ?.
		if (line.IndexOf('&') > -1 || line.IndexOf('|') > -1)
		{
			string target = line.Substring(0, equalsIndex).Trim();
			string expression = line.Substring(equalsIndex + 1).Trim();
			if (_g1444._g1448(expression, target))
			{
				char op = _g1454._g1506(expression, target.Length);
				if (op == '&' || op == '|')
				{
					int opIndex = expression.IndexOf(op, target.Length);
					// The check on the next character skips "x = x && y" and "x = x || y", which
					// have no compound form.
					if (opIndex + 1 < expression.Length && _g1454._g1506(expression, opIndex + 1) != op)
					{
						string remainder = expression.Substring(opIndex + 1).TrimStart(new char[0]);
						if (remainder.IndexOfAny(new char[] { '&', '|', '^', '?' }) == -1)
						{
							line = _g1454._g1461(line) + target + " " + op + "= " + remainder;
							return;
						}
					}
				}
			}
		}
		// With PostfixSelfIncrement enabled, "i = i + 1;" becomes "i++;" and "i = i - 1;" becomes
		// "i--;".
		if (Options.Conversion.PostfixSelfIncrement && line.IndexOf('1') > -1)
		{
			if (line.IndexOf('+') > -1 || line.IndexOf('-') > -1)
			{
				// Closing up "1 ;" makes the exact "1;" comparison below match.
				_g1454.Copyright_LorriVik_g1485(ref line, "1 ;", "1;", false, false, true);
				string leftSide = line.Substring(0, equalsIndex).Trim();
				string rightSide = line.Substring(equalsIndex + 1).Trim();
				if (_g1444._g1448(rightSide, leftSide))
				{
					char sign = _g1454._g1506(rightSide, leftSide.Length);
					if (sign == '+' || sign == '-')
					{
						int signIndex = _g1454.Copyright_LorriVik_g1490(rightSide, sign, leftSide.Length);
						if (signIndex > -1)
						{
							string rest = rightSide.Substring(signIndex + 1).Trim();
							if (rest == "1;")
							{
								line = _g1454._g1461(line) + leftSide + sign + sign + ";";
							}
							// Once a sign follows the target, the method returns even when the
							// rest is not "1;", so "i = i + 2;" skips the += check below.
							return;
						}
					}
				}
				// When the line, passed through a _g1444 helper, ends with "+=1;" or "-=1;",
				// everything from the operator onward becomes "++;" or "--;".
				if (_g1444._g1449(line, "1;"))
				{
					if (_g1454._g1467(_g1444.Copyright_LorriVik_g1445(line), "+=1;", false, true))
					{
						int plusIndex = _g1454._g1494(line, "+=", line.Length - 1, false, true);
						line = line.Substring(0, plusIndex).TrimEnd(new char[0]) + "++;";
						return;
					}
					if (_g1454._g1467(_g1444.Copyright_LorriVik_g1445(line), "-=1;", false, true))
					{
						int minusIndex = _g1454._g1494(line, "-=", line.Length - 1, false, true);
						line = line.Substring(0, minusIndex).TrimEnd(new char[0]) + "--;";
					}
				}
			}
		}
	}

	public static void _g1754(ref string line)
	{
		// Only the first modifier that matches at the start of the line is replaced with
		// Keywords.Public. The Protected Internal pair is tested before Internal and Protected
		// alone, so both words collapse into one Public.
		if (_g1454._g1466(line.TrimStart(new char[0]), Keywords.Private, false, false))
		{
			_g1454._g1486(ref line, Keywords.Private + " ", Keywords.Public + " ", false, false, false);
			return;
		}
		if (_g1454._g1466(line.TrimStart(new char[0]), Keywords.Protected + " " + Keywords.Internal, false, false))
		{
			_g1454._g1486(ref line, Keywords.Protected + " " + Keywords.Internal + " ", Keywords.Public + " ", false, false, false);
			return;
		}
		if (_g1454._g1466(line.TrimStart(new char[0]), Keywords.Internal, false, false))
		{
			_g1454._g1486(ref line, Keywords.Internal + " ", Keywords.Public + " ", false, false, false);
			return;
		}
		if (_g1454._g1466(line.TrimStart(new char[0]), Keywords.Protected, false, false))
		{
			_g1454._g1486(ref line, Keywords.Protected + " ", Keywords.Public + " ", false, false, false);
		}
	}
}
