/*
 * Rewrites one line of converted VB-style source text at a time, each public method taking the
 * line by ref and editing it in place for one small construct such as ReDim, division, Await,
 * GoTo, AddressOf or Finalize. Integer division travels through the line as the
 * IntegerDivisionPlaceholder marker word. ConvertIntegerDivisionOperands wraps the operands around
 * that word in System.Convert.ToInt32 calls, and RestoreDivisionOperators later turns the word
 * back into a slash, so the marker must still be present when the former runs. Most scanning loops
 * walk the line with a moving search index, search again after each edit, and stop early when
 * App.Cancelled is set. Two methods also record notes through ConversionNotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static partial class MiscellaneousConversion
{
    // This class handles miscellaneous conversions for elements that are too small to have their own class.
    // =================================================================

    public const string IntegerDivisionPlaceholder = "DorbevoIntDiv";

    private const string ConvertToStringTemp = "Convert.ToStringTemp";
    /// <summary>
    /// Turns the integer-division marker back into C# division syntax once operand conversion has
    /// finished.
    /// </summary>
    public static void RestoreDivisionOperators(ref string line)
    {
        // Every marker becomes a plain slash, so operands already wrapped by
        // ConvertIntegerDivisionOperands end up divided as integers.
        StringUtil.Replace(ref line, IntegerDivisionPlaceholder, "/", true, false, true);
        // A marker that ConvertIntegerDivisionOperands skipped because '=' follows it becomes '/
        // =' after the previous replace, and this joins it into the compound operator '/='.
        StringUtil.Replace(ref line, "/ =", "/=", true, false, true);
    }

    const string ConvertToChar = "System.Convert.ToChar";
    /// <summary>
    /// Removes or rewrites a char cast keyword in front of an expression when a
    /// System.Convert.ToChar call appears at or after end, and keeps start and end pointing at the
    /// expression inside the edited line.
    /// </summary>
    public static void RemoveRedundantCharCast(ref string line, string expression, ref int start, ref int end)
    {
        // Acts only when the text before start, trimmed, ends with the cast keyword, a space and
        // the char type name, meaning the expression is cast directly to char.
        if (TextSearch.Find(line,
            ConvertToChar, end) > -1 && start > 0 && StringUtil.EndsWith(line.Substring(0, start).TrimEnd(), Keywords.Cast + " " + TypeHelper.GetTypeName(DataType.Char), false, false))
        {
            // Searches backward from start for the cast keyword that introduced the char cast.
            int castIndex = TextSearch.FindLast(line,
                Keywords.Cast, start);

            // If the cast keyword opens the line, with only whitespace before it, the keyword and
            // one following character are deleted.
            if (castIndex == 0 || line.Substring(0, castIndex).Trim().Length == 0)
            {
                line = line.Remove(castIndex, Keywords.Cast.Length + 1);

                // Everything after the deletion shifts left by the keyword length plus one, so
                // start moves back by exactly that amount, and end is recomputed from the
                // expression length rather than shifted.
                start = start - (Keywords.Cast.Length + 1);
                end = start + expression.Length;
            }
            else
            {
                // Otherwise the keyword is swapped in place for Keywords.CastReplacement and start
                // is advanced by one to follow the expression.
                StringUtil.ReplaceAt(ref line, castIndex, Keywords.Cast.Length, Keywords.CastReplacement);
                start = start + 1;
                end = start + expression.Length;
            }
        }
    }

    /// <summary>
    /// Rewrites a ReDim statement for arrayName. A plain ReDim becomes an assignment of a new
    /// array. ReDim Preserve becomes either System.Array.Resize or a block that allocates a
    /// temporary array, copies the old contents and reassigns the target. Returns false, with the
    /// line unchanged, when the line is not a ReDim, has no ')' or does not end with arrayName
    /// after the bounds are extracted.
    /// </summary>
    public static bool ConvertReDim(ref string line, string arrayName, int position, string elementType, string typeSuffix)
    {
        if (StringUtil.StartsWith(line.TrimStart(),
            Keywords.ReDim, false, false))
        {
            bool hasIndexer = false;
            string indexer = "";

            // The last ')' is taken as the end of the bounds list; without one, nothing is changed
            // and false is returned.
            int lastClosing = line.LastIndexOf(')');

            if (lastClosing > -1)
            {
                //Store the original string in case the changes result in an undesirable state.
                string originalLine = line;

                int openingIndex;

                // When a '.' lies after position, the array is reached through member access, so
                // the search for an indexer '(' starts at that dot instead of at position.
                int lastDot = line.LastIndexOf('.');

                if (lastDot > position)
                {
                    openingIndex = line.IndexOf('(', lastDot);
                }
                else
                {
                    openingIndex = line.IndexOf('(', position);
                }

                // matchingOpening is the '(' paired with the final ')', that is, the start of the
                // bounds list.
                int matchingOpening = Brackets.FindOpening
                    (line, lastClosing, BracketType.Round);

                // An earlier '(' means the array is itself indexed. For example, in 'ReDim
                // arr(i)(5)' the text '(i)' is cut out and kept, leaving 'ReDim arr(5)' for
                // ArrayBounds to read.
                if (openingIndex > -1 && openingIndex < matchingOpening)
                {
                    hasIndexer = true;

                    indexer = line.Substring
                        (openingIndex, matchingOpening - openingIndex);

                    line = line.Substring(0, openingIndex)
                        + line.Substring(matchingOpening);
                }

                string bounds;
                // ArrayBounds.Extract moves the bounds off the line into bounds. The resize path
                // later strips the first and last characters of bounds, treating them as its
                // enclosing brackets.
                ArrayBounds.Extract
                    (ref line, out bounds, arrayName);

                // If the remaining text does not end with the array name, the statement has a
                // shape this method does not handle, so the saved original line is put back.
                if (!StringUtil.EndsWith(line.TrimEnd(),
                    arrayName, true, false))
                {
                    line = originalLine;
                    return false;
                }

                // A line that starts with the Preserve keyword after extraction takes the path
                // that keeps the existing contents.
                if (StringUtil.StartsWith(line.TrimStart(),
                    Keywords.Preserve, false, false))
                {
                    int preserveIndex;
                    int targetStart;
                    string target;
                    preserveIndex = StringUtil.IndexOfKeyword(line,
                        Keywords.Preserve + " ", 0, false, false);

                    // The target is everything after the Preserve keyword and its following space,
                    // with any saved indexer appended.
                    targetStart = preserveIndex + 1 + Keywords.Preserve.Length;
                    target = line.Substring(targetStart);

                    if (hasIndexer)
                    {
                        target = target + indexer;
                    }

                    string indentation = StringUtil.GetIndentation(line);
                    // The rank specifier carries the dimension count; a specifier without a comma
                    // means a single dimension.
                    string rankSpecifier = ArrayBounds.GetRankSpecifier(bounds);

                    // Array.Resize is used only for a one-dimensional, non-indexed target while
                    // Options.AvoidArrayResize is off. The bounds lose their outer brackets to
                    // become the new length, so '[n + 1]' gives the argument 'n + 1'.
                    if (rankSpecifier.IndexOf(',') == -1 && !hasIndexer && !Options.AvoidArrayResize)
                    {
                        line = indentation
                            + "System.Array.Resize(" + Keywords.Ref + " "
                                + target + ", " + bounds.Substring(1, bounds.Length - 2) + ")";
                    }
                    else
                    {
                        // Otherwise a temporary array with the new bounds is declared, filled from
                        // the old array only when the target is not null, and then assigned to the
                        // target. A note records that this block reproduces ReDim Preserve.
                        string tempArray = CodeStyle.TempArrayName;
                        ConversionNotes.Add(NoteType.BlockReproducesReDimPreserve);
                        line = indentation
                            + elementType + typeSuffix + rankSpecifier + " " + tempArray
                            + " = new " + elementType + typeSuffix + bounds + ";";

                        //A statement is placed so that the copy only runs if the array variable isn't null.
                        line += StringUtil.NewLine + indentation + "if ("
                            + target + " != null)";

                        // Rank is one more than the number of commas in the rank specifier; for
                        // example, '[,]' gives 2.
                        int rank = 1 + StringUtil.CountOf(rankSpecifier, ',', false);

                        // With one dimension, System.Array.Copy copies the shorter of the two
                        // lengths, so both growing and shrinking stay within both arrays.
                        if (rank == 1)
                        {
                            line += StringUtil.NewLine + indentation +
                                CodeStyle.Indent +
                                "System.Array.Copy(" + target + ", " + tempArray
                                + ", System.Math.Min(" + target + ".Length, " + tempArray + ".Length));";
                        }
                        else
                        {
                            // With several dimensions, nested for loops with counters Dimension0,
                            // Dimension1 and so on are emitted inside braces. Each outer loop runs
                            // to the old array's length in its dimension, and only the innermost
                            // loop runs to CopyLength.
                            line += StringUtil.NewLine + indentation + "{";

                            string indices = "[";
                            string loopIndentation = indentation;

                            for (int dimension = 0; dimension < rank; dimension++)
                            {
                                // Each dimension adds one indent level, so every loop header sits
                                // one level deeper than the header of the loop enclosing it.
                                loopIndentation = loopIndentation + CodeStyle.Indent;

                                // Build a string that will look something like [Dimension0, Dimension1]
                                if (dimension == 0)
                                {
                                    indices = indices + "Dimension" + dimension.ToString();
                                }
                                else
                                {
                                    indices = indices + ", Dimension" + dimension.ToString();
                                }

                                // Only the innermost loop declares CopyLength, the minimum of the
                                // old and new lengths in the last dimension, and holds the element
                                // copy. For rank 2 the copy reads as temp[Dimension0, Dimension1]
                                // = target[Dimension0, Dimension1].
                                if (dimension == rank - 1)
                                {
                                    line = line
                                        + StringUtil.NewLine + loopIndentation
                                        + "int CopyLength = System.Math.Min(" + target + ".GetLength(" + dimension.ToString() + "), "
                                        + tempArray + ".GetLength(" + dimension.ToString() + "));";

                                    line = line
                                        + StringUtil.NewLine + loopIndentation + "for (int Dimension" + dimension.ToString()
                                        + " = 0; Dimension" + dimension.ToString() + " < CopyLength; Dimension" + dimension.ToString() + "++)";

                                    line = line + StringUtil.NewLine + loopIndentation + "{";

                                    indices = indices + "]";

                                    // One more level puts the copy statement inside the innermost
                                    // loop's braces.
                                    loopIndentation = loopIndentation + CodeStyle.Indent;

                                    line = line
                                        + StringUtil.NewLine + loopIndentation
                                        + tempArray + indices + " = " + target + indices + ";";
                                }
                                else
                                {
                                    line = line
                                        + StringUtil.NewLine + loopIndentation + "for (int Dimension" + dimension.ToString()
                                        + " = 0; Dimension" + dimension.ToString() + " < " + target + ".GetLength("
                                        + dimension.ToString() + "); Dimension" + dimension.ToString() + "++)";

                                    line = line + StringUtil.NewLine + loopIndentation + "{";
                                }
                            }
                            // end For Dimensions

                            for (int closing = rank - 1; closing >= 0; closing--)
                            {
                                // Each closing brace first strips one indent level, never going
                                // below an empty string. For rank 2 the braces land at the
                                // indentation of the second and then the first loop header,
                                // matching the loops they close.
                                if (loopIndentation.Length - CodeStyle.Indent.Length > 0)
                                {
                                    loopIndentation = loopIndentation.Substring(0, loopIndentation.Length - CodeStyle.Indent.Length);
                                }
                                else
                                {
                                    loopIndentation = "";
                                }

                                line = line + StringUtil.NewLine
                                    + loopIndentation + "}";
                            }
                            // end Close Brackets for Copy For Loops

                            line = line + StringUtil.NewLine + indentation + "}";
                            //Close Bracket
                        }

                        // The target finally takes the temporary array, which now holds the
                        // preserved values in the new shape.
                        line = line + StringUtil.NewLine + indentation +
                            target + " = " + tempArray;
                    }
                }
                else
                {
                    // A plain ReDim drops the keyword and its space, then turns the array name
                    // into an assignment of a new array of elementType plus typeSuffix, with the
                    // extracted bounds appended to the line.
                    StringUtil.Replace(ref line, Keywords.ReDim
                        + " ", "", false, false, false);

                    if (hasIndexer)
                    {
                        // A saved indexer is put back right after the name, so the indexed element
                        // receives the new array.
                        StringUtil.Replace(ref line,
                            arrayName, arrayName + indexer + " = " + Keywords.New + " " + elementType + typeSuffix, false, false, false);
                    }
                    else
                    {
                        StringUtil.Replace(ref line,
                            arrayName, arrayName + " = " + Keywords.New + " " + elementType + typeSuffix, false, false, false);
                    }

                    line = line + bounds;
                }

                return true;
            }
        }

        return false;
    }

    //Places parentheses around negative numbers followed by ToString,
    //e.g. -1.ToString() becomes (-1).ToString()
    //This avoids a compile error.
    public static void ParenthesizeNegativeToString(ref string line)
    {
        // A line without any minus sign cannot contain a negative literal, so the scan is skipped.
        if (line.IndexOf('-') > -1)
        {
            int toStringIndex = -1;

            // Each '.ToString()' is examined in turn, with the search resuming one character past
            // the previous match.
            while ((toStringIndex = StringUtil.IndexOf
                (line, ".ToString()", toStringIndex + 1, false, true)) > -1)
            {
                if (App.Cancelled)
                {
                    return;
                }

                //Determine if the number is preceded by a minus sign.
                bool hasDigits = false;
                // Walks left over digits from just before '.ToString()'. A '-' reached after at
                // least one digit marks a negative literal, so 'x = -12.ToString()' becomes 'x =
                // (-12).ToString()'. Any other character ends the walk, and index 0 is never
                // examined.
                for (int index = toStringIndex - 1; index > 0; index--)
                {
                    if (hasDigits && line[index] == '-')
                    {
                        // The ')' is inserted first, at the higher index, so the lower position
                        // for '(' stays valid; toStringIndex then moves past both inserted
                        // characters.
                        line = line.Insert(toStringIndex, ")");
                        line = line.Insert(index, "(");
                        toStringIndex += 2;

                        break;
                    }
                    else if (!char.IsDigit(line[index]))
                    {
                        break;
                    }

                    hasDigits = true;
                }
            }
            // end While Minus sign.
        }
    }

    public static void ConvertAwait(ref string line, ConversionStage stage)
    {
        // Only the initial stage acts; every other stage leaves the line unchanged.
        if (stage == ConversionStage.Initial)
        {
            //Find "Await", and replace it with "await" where it appears in code.
            int awaitIndex = -1;
            while ((awaitIndex = StringUtil.IndexOfKeyword(line, "Await", awaitIndex + 1, false, false)) > -1)
            {
                // Occurrences that CodeContext.IsCode does not treat as code, such as text in
                // strings or comments, keep their original case.
                if (CodeContext.IsCode(line, awaitIndex))
                {
                    StringUtil.ReplaceAt(ref line, awaitIndex, "Await".Length, "await");
                }
            }
        }
    }
    /// <summary>
    /// Wraps the operands of each integer-division marker in System.Convert.ToInt32 when their type
    /// is unknown or floating-point (double, float or decimal). The slash that later replaces the
    /// marker then divides integer values.
    /// </summary>
    public static void ConvertIntegerDivisionOperands(ref string line)
    {
        int placeholderIndex = -1;
        while ((placeholderIndex = StringUtil.IndexOf
            (line, IntegerDivisionPlaceholder, placeholderIndex + 1, false, true)) > -1)
        {
            if (App.Cancelled)
            {
                return;
            }

            // A marker followed by '=' is a division assignment and is skipped. A marker at the
            // very end of the line is still processed.
            if (placeholderIndex + IntegerDivisionPlaceholder.Length >= line.Length || StringUtil.NextNonSpaceChar(line, placeholderIndex + IntegerDivisionPlaceholder.Length) != '=')
            {
                // Both operands must be non-empty; otherwise the marker is left as it is.
                string leftOperand = Operands.GetLeft(line, placeholderIndex, OperandOptions.None).Trim();
                if (leftOperand.Length > 0)
                {
                    string rightOperand = Operands.GetRight(line, placeholderIndex + IntegerDivisionPlaceholder.Length, OperandOptions.None).Trim();
                    if (rightOperand.Length > 0)
                    {
                        string leftTypeName, leftQualifier, leftSuffix;
                        // TryGetType reports whether the operand's type could be determined. A
                        // returned type name is parsed into a DataType, and an empty name gives
                        // DataType.None.
                        bool leftKnown = TypeHelper.TryGetType(leftOperand, true, out leftTypeName, out leftQualifier, out leftSuffix);
                        DataType leftType;
                        if (leftTypeName.Length > 0)
                        {
                            leftType = TypeHelper.Parse(leftTypeName);
                        }
                        else
                        {
                            leftType = DataType.None;
                        }

                        string rightTypeName, rightQualifier, rightSuffix;
                        bool rightKnown = TypeHelper.TryGetType(rightOperand, true, out rightTypeName, out rightQualifier, out rightSuffix);
                        DataType rightType;
                        if (rightTypeName.Length > 0)
                        {
                            rightType = TypeHelper.Parse(rightTypeName);
                        }
                        else
                        {
                            rightType = DataType.None;
                        }

                        // An operand is converted when its type is unknown or floating-point. For
                        // example, with a known as double and b known as int, only a is wrapped.
                        bool convertLeft = !leftKnown || leftType == DataType.Double
                            || leftType == DataType.Float
                            || leftType == DataType.Decimal;
                        bool convertRight = !rightKnown || rightType == DataType.Double
                            || rightType == DataType.Float
                            || rightType == DataType.Decimal;

                        if (convertLeft || convertRight)
                        {
                            // The operands are located again by text search around the marker, and
                            // the whole span from the start of the left operand to the end of the
                            // right one is replaced, with single spaces around the marker.
                            int leftStart = TextSearch.FindLast
                                (line, leftOperand, placeholderIndex);
                            int rightStart = TextSearch.Find
                                (line, rightOperand, placeholderIndex + IntegerDivisionPlaceholder.Length);
                            int rightEnd = rightStart + rightOperand.Length;
                            // Outer parentheses are stripped before wrapping, so '(a + b)' becomes
                            // 'System.Convert.ToInt32(a + b)' instead of gaining a second pair.
                            string replacement = (convertLeft ? "System.Convert.ToInt32(" + Operands.RemoveOuterParentheses(leftOperand) + ")" : leftOperand)
                                + " " + IntegerDivisionPlaceholder + " "
                                + (convertRight ? "System.Convert.ToInt32(" + Operands.RemoveOuterParentheses(rightOperand) + ")" : rightOperand);

                            StringUtil.ReplaceAt(ref line,
                                leftStart, rightEnd - leftStart, replacement);
                            // The edit shifts the marker to the right, so the search is redone
                            // from the old index to land on this occurrence's new position. The
                            // loop's own search then moves past it.
                            placeholderIndex = StringUtil.IndexOf
                                (line, IntegerDivisionPlaceholder, placeholderIndex + 1, false, true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Makes a '/' between two operands a floating-point division when its result is assigned to a
    /// floating-point declaration or when no '=' comes before it. Integer literals on the right
    /// gain '.0' or 'F', and other right operands are cast to double or float.
    /// </summary>
    public static void ConvertFloatingPointDivision(ref string line, bool removeEscapes)
    {
        //Loop on Division operators
        //Loop on Division operator
        int divisionIndex = -1;
        // Every '/' is checked in turn; '/=' and slashes inside strings or comments are skipped.
        while ((divisionIndex = StringUtil.IndexOf(line, '/', divisionIndex + 1)) > -1)
        {
            if (App.Cancelled)
            {
                return;
            }

            //Is division, but possibly assign-division.
            if (divisionIndex + 1 >= line.Length || line[divisionIndex + 1] != '=')
            {
                //Not assign-division.
                if (!CodeContext.IsInStringOrComment(line, divisionIndex))
                {
                    //Retrieve left part of division operation.
                    //e.g. Beep(count1 / count2, 1) -> count1
                    string leftOperand = Operands.GetLeft(line, divisionIndex, OperandOptions.None).Trim();
                    if (leftOperand.Length > 0 && TypeHelper.IsOperand(leftOperand))
                    {
                        //It's got a value.
                        //Retrieve right part of division operation.
                        //e.g. Beep(count1 / count2, 1) -> count2
                        string rightOperand = Operands.GetRight(line, divisionIndex, OperandOptions.None).Trim();
                        if (TypeHelper.IsOperand(rightOperand))
                        {
                            // The left operand is found by searching backward from the slash, and
                            // the character before it decides whether the division feeds an
                            // assignment.
                            int leftStart = TextSearch.FindLast(line, leftOperand, divisionIndex);

                            char precedingChar = StringUtil.PreviousNonSpaceChar
                                (line, leftStart - 1);
                            // A unary minus before the left operand is stepped over, so '= -a / b'
                            // still sees the '='.
                            if (precedingChar == '-')
                            {
                                int minusIndex = line.LastIndexOf('-', leftStart - 1);
                                precedingChar = StringUtil.PreviousNonSpaceChar(line, minusIndex - 1);
                            }

                            DataType declaredType = DataType.None;
                            // For an assignment, the text before the last '=' ahead of the operand
                            // is read as a declaration to get its type. When removeEscapes is set,
                            // identifier escapes are removed from that text first.
                            if (precedingChar == '=')
                            {
                                int assignIndex = line.LastIndexOf('=', leftStart);

                                //Get the declaration type, such as float or double.
                                if (removeEscapes)
                                {
                                    string declaration = Identifiers.RemoveEscapes(line.Substring(0, assignIndex));
                                    declaredType = TypeHelper.GetDeclaredType(declaration);
                                }
                                else
                                {
                                    declaredType = TypeHelper.GetDeclaredType(line.Substring(0, assignIndex).Trim());
                                }

                                // When the assigned variable is not declared as a floating-point
                                // type, this division is left as it is and the loop moves to the
                                // next slash.
                                if (!TypeHelper.IsFloatingPoint(declaredType))
                                {
                                    continue;
                                }
                            }

                            // A numeric right operand with no type character and no '.' gets a
                            // suffix right after it: 'F' for a float declaration and '.0'
                            // otherwise, so 'double r = a / 2' becomes 'double r = a / 2.0'. A
                            // numeric literal that already contains '.' is left unchanged.
                            if (Literals.IsNumeric(rightOperand) && !Literals.HasTypeCharacter(rightOperand))
                            {
                                //A numeric constant.
                                if (rightOperand.IndexOf('.') == -1)
                                {
                                    //It's an integer.
                                    int literalIndex = TextSearch.Find(line, rightOperand, divisionIndex);
                                    if (declaredType == DataType.Float)
                                    {
                                        line = line.Insert(literalIndex + rightOperand.Length, "F");
                                    }
                                    else
                                    {
                                        line = line.Insert(literalIndex + rightOperand.Length, ".0");
                                    }
                                }
                            }
                            else if (declaredType == DataType.Float)
                            {
                                // A non-literal right operand is cast instead. The insert leaves '
                                // (float) ' when a space followed the slash, and the replace drops
                                // that trailing space, so 'a / b' becomes 'a / (float)b'.
                                line = line.Insert(divisionIndex + 1, " (float)");
                                StringUtil.Replace(ref line, " (float) ", " (float)", true, false, true);
                            }
                            else
                            {
                                // Every other case casts to double in the same way, so 'a / b'
                                // becomes 'a / (double)b'.
                                line = line.Insert(divisionIndex + 1, " (double)");
                                StringUtil.Replace(ref line, " (double) ", " (double)", true, false, true);
                            }
                        }
                    }
                }
            }
        }
    }

    public static void ConvertGoTo(ref string line)
    {
        //Make the first letter in each goto statement lowercase
        StringUtil.ReplaceWord(ref line, "GoTo", "goto", false, false, true);
    }

    //Corrects the casing of Windows Forms member names that vary from VB to C#
    public static void ConvertFormsMemberNames(ref string line)
    {
        // The MDI renames run only when 'MDI' occurs in the line, since each of those names
        // contains it; the FromARGB rename is tried on every line.
        if (TextSearch.Find(line, "MDI") > -1)
        {
            StringUtil.Replace(ref line, "MDIParent", "MdiParent", true, false, false);
            StringUtil.Replace(ref line, "ActiveMDIChild", "ActiveMdiChild", true, false, false);
            StringUtil.Replace(ref line, "MDIList", "MdiList", true, false, false);
            StringUtil.Replace(ref line, "IsMDIContainer", "IsMdiContainer", true, false, false);
        }

        StringUtil.Replace(ref line, "FromARGB", "FromArgb", true, false, false);
    }
    /// <summary>
    /// Removes AddressOf, except on lines that construct a MenuItem, where each AddressOf handler
    /// is turned into a new System.EventHandler(handler) creation.
    /// </summary>
    public static void ConvertAddressOf(ref string line)
    {
        if (StringUtil.IndexOf(line,
            Keywords.AddressOf, 0, false, false) > -1)
        {
            if (StringUtil.IndexOf(line,
                Keywords.New + " MenuItem(", 0, false, false) > -1 ||
                StringUtil.IndexOf(line,
                    Keywords.New + " System.Windows.Forms.MenuItem(", 0, false, false) > -1)
            {
                int addressOfIndex = -1;
                // Scans for each AddressOf keyword starting just after the previous one, and stops
                // when none remains or the index reaches the end of the line.
                while (line.Length > addressOfIndex + 1)
                {
                    if ((addressOfIndex = StringUtil.IndexOfKeyword
                        (line, Keywords.AddressOf, addressOfIndex + 1, false, false)) > -1)
                    {
                        if (App.Cancelled)
                        {
                            return;
                        }

                        // The handler name is the identifier right after the keyword. The keyword,
                        // one separating character and the name are replaced, so 'AddressOf
                        // OnClick' becomes a new System.EventHandler(OnClick) creation.
                        string handlerName = Identifiers.GetLeading(line.Substring(addressOfIndex + Keywords.AddressOf.Length));
                        StringUtil.ReplaceAt(ref line,
                            addressOfIndex, Keywords.AddressOf.Length + 1 + handlerName.Length, Keywords.New + " System.EventHandler(" + handlerName + ")");
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else
            {
                // Anywhere else, the keyword and its trailing space are simply removed, leaving
                // the bare method name.
                StringUtil.Replace(ref line, Keywords.AddressOf
                    + " ", "", true, false, false);
            }
        }
    }
    public static void ConvertCharArrayComparisons(ref string line)
    {
        //Appends the char suffix to string literals compared with an element of ToCharArray().
        if (line.IndexOf('(') == -1 || line.IndexOf('.') == -1)
        {
            return;
        }

        Queue<string> searchTexts;
        // The queue holds the search texts, which are processed in turn; only '.ToCharArray(' is
        // queued here.
        searchTexts = new Queue<string>(new[] { ".ToCharArray(" });
        int matchIndex;
        while (searchTexts.Count > 0)
        {
            string searchText = searchTexts.Dequeue();
            matchIndex = -1;

            while ((matchIndex = StringUtil.IndexOf(line, searchText, matchIndex + 1, true, false)) > -1)
            {
                if (App.Cancelled)
                {
                    return;
                }

                int openingIndex = line.IndexOf('(', matchIndex);

                // The call's parentheses are matched, and the match counts only when an indexer
                // '[' follows the closing parenthesis directly.
                int closingIndex = Brackets.FindClosing(line, openingIndex, BracketType.Round);
                if (closingIndex != -1 && line.Length > closingIndex + 1 && line[closingIndex + 1] == '[')
                {
                    int indexerEnd = Brackets.FindClosing(line, closingIndex + 1, BracketType.Square);
                    // Spaces are removed before the test, so 's.ToCharArray()[i] == "a"' qualifies
                    // because it is followed by ==".
                    if (line.Length > indexerEnd + 1 && TextSearch.BeginsWith(TextSearch.RemoveSpaces(line.Substring(indexerEnd + 1)), "==\""))
                    {
                        int quoteIndex = TextSearch.Find(line, "\"", indexerEnd); //Find beginning of the char
                        // Only a one-character literal qualifies, meaning the closing quote sits
                        // two places after the opening one. A 'c' is inserted right after it
                        // unless one is already there, so == "a" becomes == "a"c.
                        if (line[quoteIndex + 2].ToString() == "\"" && quoteIndex + 3 < line.Length)
                        {
                            if (line[quoteIndex + 3] != 'c')
                            {
                                line = line.Insert(quoteIndex + 3, "c");
                            }
                        }
                    }
                }
            }
        }
    }

    public static void ConvertFinalize(ref string line)
    {
        // A standalone Finalize or base.Finalize call, with or without parentheses, is turned into
        // a comment that keeps the line's indentation, and a note records the change.
        if (StringUtil.Matches(line.Trim(), "base.Finalize;")
            || StringUtil.Matches(line.Trim(), "Finalize;")
            || StringUtil.Matches(line.Trim(), "base.Finalize();")
            || StringUtil.Matches(line.Trim(), "Finalize();"))
        {
            ConversionNotes.Add(NoteType.BaseClassFinalize);
            line = StringUtil.GetIndentation(line) + App.CommentPrefix + line.Trim();
        }
    }
    public static void ConvertNullComparisons(ref string line)
    {
        if (line.IndexOf('(') > -1)
        {
            int nullIndex;
            nullIndex = -1;

            // Each '(' directly followed by the null keyword that has a matching ')' is handed to
            // ConvertNullComparison, which edits the line; the comparison it returns is not used
            // here.
            while ((nullIndex = StringUtil.IndexOf(line, "(" + Keywords.Null, nullIndex + 1, false, false)) > -1)
            {
                if (App.Cancelled)
                {
                    return;
                }

                int closingIndex = Brackets.FindClosing(line, nullIndex, BracketType.Round);

                if (closingIndex > -1)
                {
                    string comparison;
                    ConvertNullComparison(ref line, out comparison, false, -1, -1);
                }
            }
        }
    }
}
