/*
 * Decides whether one line of script text continues onto later lines. It checks the line's last
 * character first, then a trailing operator word, and finally what begins the line found through
 * the next one. The caller passes the whole line list and the current index. A yes found through
 * the next line overwrites the skipped lines in between with "ignore". Query-like continuations
 * also set doOrLoop, and a piece starting with '<' sets foundLinqMarker.
 */
using System;
using System.Collections.Generic;

internal static class StringWithDelimitersPlusFlags
{
	/// <summary>
	/// Returns true when the piece needs the following line to finish it. The early return on an
	/// empty piece also keeps the last-character index below in range.
	/// </summary>
	public static bool CheckWhilesAndRepeats(string piece, List<string> scriptLines, int index, ref bool doOrLoop, ref bool foundLinqMarker)
	{
		if (piece.Length == 0) // nothing
			return false;

		char tcPeriod = piece[piece.Length - 1]; // check for last character
		switch (tcPeriod)
		{
			// Because the last character is '_', LastIndexOf finds it at Length - 1. A space
			// before it, as in "x = a _", returns false, while "a_" falls through to the word
			// checks.
			case '_':
				int strtIndx = piece.LastIndexOf('_');
				if ((strtIndx > 0) && (piece[strtIndx - 1] == ' '))
					return false;
				break;
			// A trailing comma or period counts only when the trimmed piece is a lone "."; "a,"
			// returns false at once.
			case ',':
			case '.':
				if (StringHelperClass.IsEqual(piece.Trim(), "."))
					return true;
				return false;
			case '(':
			case '{': // open brace
				return true;
			// If the next line starts with a quote, a trailing '+' continues only when the piece
			// builds an extended string, starts with While or Until, or ends inside round
			// brackets. Any other trailing '+' continues.
			case '+':
				if (index + 1 < scriptLines.Count && TextHelper.StartsWithChar(scriptLines[index + 1].TrimStart(), '"'))
				{
					if (!VariableDeclarationConverter.CreatingExtendedString(piece.Trim(), true) && !StringHelperClass.StartsWithWord(piece.TrimStart(), VBasic.While, false, false) && !StringHelperClass.StartsWithWord(piece.TrimStart(), VBasic.Until, false, false) && !DelimiterHelper.IsWithinDelimiters(piece, piece.Length - 1, ExpressionDelimiter.Round))
						return false;
				}
				return true;
			// '&' is an operator only when it stands alone or follows whitespace or a quote, so
			// "x&" breaks to the word checks. Otherwise it follows the same quote rule as '+'.
			case '&':
				if (piece.Length < 2 || Char.IsWhiteSpace(piece[piece.Length - 2]) || piece[piece.Length - 2] == '"')
				{
					if (index + 1 < scriptLines.Count && TextHelper.StartsWithChar(scriptLines[index + 1].TrimStart(), '"'))
					{
						if (!VariableDeclarationConverter.CreatingExtendedString(piece.Trim(), true) && !StringHelperClass.StartsWithWord(piece.TrimStart(), VBasic.While, false, false) && !StringHelperClass.StartsWithWord(piece.TrimStart(), VBasic.Until, false, false) && !DelimiterHelper.IsWithinDelimiters(piece, piece.Length - 1, ExpressionDelimiter.Round))
							return false;
					}
					return true;
				}
				break;
			case '*':
			case '-':
			case '/':
			case '<':
			case '\\':
			case '^':
				return true;
			case '=':
				return true;
			case '%':
				if (piece.Length < 2 || Char.IsWhiteSpace(piece[piece.Length - 2]))
					return true;
				break;
			// A piece starting with '<' that names neither Assembly: nor Module: sets
			// foundLinqMarker and continues. Otherwise, for pieces of two or more characters whose
			// '>' does not follow '/' or '%', the matching '<' decides.
			case '>':
				if (TextHelper.StartsWithChar(piece.TrimStart(), '<'))
				{
					if (StringHelperClass.IndexOfWord(piece, "Assembly:", 0, false, false) == -1 && StringHelperClass.IndexOfWord(piece, "Module:", 0, false, false) == -1)
					{
						foundLinqMarker = true;
						return true;
					}
				}
				else if (piece.Length - 2 > -1)
				{
					char prevChar = StringHelperClass.CharAt(piece, piece.Length - 2);
					if ((prevChar != '/') && (prevChar != '%'))
					{
						int le = DelimiterHelper.MatchingLeftDelimiterIndex(piece, piece.Length - 1, ExpressionDelimiter.Angle);
						if (le == -1)
							return true; // something > w/o a < in this piece
						// A trailing "<>" continues. Otherwise the piece continues only when the
						// character after '<' is not '%' or '/' and the one before it is not '.'
						// or '='.
						if (le == piece.Length - 2)
							return true;

						char test1 = StringHelperClass.NextCharAt(piece, le + 1);
						if (test1 != '%' && test1 != '/')
						{
							char test2 = StringHelperClass.CharAt(piece, le - 1);
							if (test2 != '.' && test2 != '=')
								return true;
						}
					}
				}
				break;
			default :
				break;
		}

		// A trailing operator word counts unless it is reached through a period, so "a Or"
		// continues while "x.Or" does not.
		if ((StringHelperClass.EndsWithWord(piece, VBasic.And, false, false) && !StringHelperClass.EndsWithWord(piece, "." + VBasic.And, false, false)) || (StringHelperClass.EndsWithWord(piece, VBasic.AndAlso, false, false) && !StringHelperClass.EndsWithWord(piece, "." + VBasic.AndAlso, false, false)) || (StringHelperClass.EndsWithWord(piece, VBasic.Or, false, false) && !StringHelperClass.EndsWithWord(piece, "." + VBasic.Or, false, false)) || (StringHelperClass.EndsWithWord(piece, VBasic.OrElse, false, false) && !StringHelperClass.EndsWithWord(piece, "." + VBasic.OrElse, false, false)) || (StringHelperClass.EndsWithWord(piece, "XOr", false, false) && !StringHelperClass.EndsWithWord(piece, ".Xor", false, false)) || (StringHelperClass.EndsWithWord(piece, VBasic.Is, false, false) && !StringHelperClass.EndsWithWord(piece, "." + VBasic.Is, false, false)) || (StringHelperClass.EndsWithWord(piece, VBasic.IsNot, false, false) && !StringHelperClass.EndsWithWord(piece, "." + VBasic.IsNot, false, false)) || (StringHelperClass.EndsWithWord(piece, "In", false, false) && !StringHelperClass.EndsWithWord(piece, ".In", false, false)) || (StringHelperClass.EndsWithWord(piece, "Of", false, false) && !StringHelperClass.EndsWithWord(piece, ".Of", false, false)) || (StringHelperClass.EndsWithWord(piece, "Mod", false, false) && !StringHelperClass.EndsWithWord(piece, ".Mod", false, false)) || (StringHelperClass.EndsWithWord(piece, "Like", false, false) && !StringHelperClass.EndsWithWord(piece, ".Like", false, false)))
		{
			return true;
		}
		else if (index + 1 < scriptLines.Count) // if this is not the last line
		{
			// A helper result of -1 skips this whole check and returns false; otherwise it indexes
			// the line examined below.
			int nextLineEnd = NextLineContinuationOrEnds.LastIndexAfterNextLineContinuationOrEnd(scriptLines, index + 1);
			if (nextLineEnd > -1)
			{
				bool May_be_a_native_SQL_method_extension = false;
				if (TextHelper.StartsWith(piece.TrimStart(), "For Each"))
				{
					string current = scriptLines[nextLineEnd];
					if (current.Trim() == "In" || TextHelper.StartsWith(current.TrimStart(), "In "))
						May_be_a_native_SQL_method_extension = true;
				}

				if (!May_be_a_native_SQL_method_extension)
				{
					switch (scriptLines[nextLineEnd].TrimStart()[0])
					{
						case ')':
						case '>':
						case '{':
						case '}':
							May_be_a_native_SQL_method_extension = true;
							break;
						default:
							// In a piece with From or Aggregate that does not start with that
							// word, a trailing Select returns false. A trailing identifier not in
							// the listed query words sets doOrLoop, though Group also needs an
							// identifier next. Failing that, an identifier starting the next line
							// sets doOrLoop, except Select Case, and except While unless the piece
							// ends with Take or Skip.
							if (StringHelperClass.IndexOfKeyword(piece, VBasic.From, 0, false, false) > -1 && !StringHelperClass.StartsWithWord(piece.TrimStart(), VBasic.From, false, false) || StringHelperClass.IndexOfKeyword(piece, VBasic.Aggregate, 0, false, false) > -1 && !StringHelperClass.StartsWithWord(piece.TrimStart(), VBasic.Aggregate, false, false))
							{
								if (StringHelperClass.EndsWithWord(piece, VBasic.Select, false, false))
									return false;
								else
								{
									string lastToken = TokenHelper.LastToken(piece);
									bool is_extension = lastToken.Length > 0 && Variables.IsValidVariableOrConstantName(lastToken);
									string nextToken = TokenHelper.FirstToken(scriptLines[nextLineEnd]);

									if (is_extension && lastToken != "Distinct" && lastToken != "Ascending" && lastToken != "Descending" && lastToken != "Count" && lastToken != "Order" && lastToken != "Sum" && lastToken != "Average" && lastToken != "Max" && lastToken != "Min")
									{
										if (lastToken != "Group" || nextToken.Length > 0 && Variables.IsValidVariableOrConstantName(nextToken))
										{
											May_be_a_native_SQL_method_extension = true;
											doOrLoop = true;
											break;
										}
									}
									if (nextToken.Length > 0 && Variables.IsValidVariableOrConstantName(nextToken))
									{
										if (nextToken != "Select" || !TextHelper.StartsWith(scriptLines[nextLineEnd].TrimStart(), "Select Case")) // to reject Select Case
										{
											if (nextToken != "While" || lastToken == "Take" || lastToken == "Skip")
											{
												May_be_a_native_SQL_method_extension = true;
												doOrLoop = true;
											}
										}
									}
								}
							}
							break;
					}
				}

				if (May_be_a_native_SQL_method_extension)
				{
					if (nextLineEnd > index + 1)
					{
						for (int i = index + 1; i < nextLineEnd; i++)
							scriptLines[i] = "ignore";
					}
					return true;
				}
			}
		}
		return false;
	}
}
