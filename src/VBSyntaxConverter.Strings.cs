using System;

internal static partial class VBSyntaxConverter
{
    /// <summary>
    /// Converts the expression that occupies line[startPos..endPos). The branch is picked by the
    /// character reported after the span: '.', '(', '/', '*', '=', '+', '!', '&lt;' or '&gt;'.
    /// startPos and endPos may be moved so they still frame the expression after text is inserted
    /// around it.
    /// </summary>
    public static void _g1769(ref string line, string expression, ref int startPos, ref int endPos, bool option)
    {
        // Every branch below depends on this character. A '(' is first turned into the '.' case by
        // inserting ".Chars".
        char Char = _g1454._g1506(line, endPos);
        if (Char == '(')
        {
            // The insertion goes just before the first '(' at or after endPos. Any spaces before
            // it stay in front of the inserted ".Chars", and the TrimStart checks below skip them.
            int IndexOfParen = line.IndexOf('(', endPos);
            line = line.Insert(IndexOfParen, ".Chars");

            Char = '.';
        }

        if (Char == '.')
        {
            // For a two-argument Replace call where one argument is typed String and the other
            // Char, the Char argument is rewritten into a string so both arguments have the same
            // type.
            if (endPos < line.Length && _g1444._g1448(line.Substring(endPos).TrimStart(), ".Replace("))
            {
                int Index = line.IndexOf('(', endPos);
                // A negative result means there is no matching close parenthesis, and the line is
                // left as it is.
                int IndexOfCloseParen = _g229._g234(line, Index, BracketType.Round);
                if (IndexOfCloseParen > -1)
                {
                    // Check for:
                    // 	replace("X", "Y")
                    string ReplaceContent = _g229.Copyright_LorriVik_g230(line, Index, IndexOfCloseParen) .Trim();

                    if (ReplaceContent.Length > 0)
                    {
                        // The split is done by _g1454._g1489 on ',', not by string.Split. Only a
                        // result of exactly two parts is rewritten.
                        string[] Parts = _g1454._g1489(ReplaceContent, ',', false);
                        if (Parts.Length == 2)
                        {
                            string OldText = Parts[0].Trim();
                            string NewText = Parts[1].Trim();
                            PrimitiveType OldTextDataType = _g1101._g1147(OldText);
                            PrimitiveType NewTextDataType = _g1101._g1147(NewText);
                            // Here the second argument is the char. It is converted in one of
                            // three ways, chosen by the helper checks below.
                            if (OldTextDataType == PrimitiveType.String && NewTextDataType == PrimitiveType.Char)
                            {
                                string NewOldText;
                                // When _g1468 accepts the text, its first and last characters are
                                // dropped and the rest is wrapped in double quotes, so an operand
                                // 'a' would become "a". When _g1084 accepts it, it is wrapped in
                                // parentheses before .ToString() is added.
                                if (_g1454._g1468(NewText))
                                    NewOldText = OldText + ", \"" + NewText.Substring(1, NewText.Length - 2) + "\"";
                                else if (_g1036._g1084(NewText))
                                    NewOldText = OldText + ", (" + NewText + ").ToString()";
                                else
                                    NewOldText = OldText + ", " + NewText + ".ToString()";

                                // Overwrites exactly the text between the parentheses. With Index
                                // 10 and IndexOfCloseParen 20, the span starts at 11 and is 9
                                // characters long, so both parentheses are kept.
                                _g1454._g1484(ref line, Index + 1, IndexOfCloseParen - Index - 1, NewOldText);
                            }
                            else if (OldTextDataType == PrimitiveType.Char && NewTextDataType == PrimitiveType.String)
                            {
                                string NewNewText;
                                if (_g1454._g1468(OldText))
                                    NewNewText = "\"" + OldText.Substring(1, OldText.Length - 2) + "\", " + NewText;
                                else if (_g1036._g1084(OldText))
                                    NewNewText = "(" + OldText + ").ToString(), " + NewText;
                                else
                                    NewNewText = OldText + ".ToString(), " + NewText;

                                // Mirror of the branch above with the char in the first argument.
                                // It overwrites the same inner span.
                                _g1454._g1484(ref line, Index + 1, IndexOfCloseParen - Index - 1, NewNewText);
                            }
                        }
                    }
                }
            }
            // Check for ".Chars(...)"
            else if (endPos < line.Length && _g1444._g1448(line.Substring(endPos).TrimStart(), ".Chars("))
            {
                // Also reached through the '(' case above, after ".Chars" has been inserted.
                int Index = line.IndexOf('(', endPos);
                int IndexOfCloseParen = _g229._g234(line, Index, BracketType.Round);
                if (IndexOfCloseParen > -1)
                {
                    int IndexOfOpenBracket = IndexOfCloseParen + 1;
                    string CharArrayVariableReplacement = TypeInference.TypeKindName(PrimitiveType.Char);

                    // The fixer is built from the Char type name. After this call the line may
                    // have changed, so endPos and both paren positions are worked out again below.
                    _g1189.Copyright_LorriVik_g1190(ref line, new DeclaredTypeFixer(CharArrayVariableReplacement, "", ""), "", ref startPos, ref IndexOfOpenBracket);

                    // Puts endPos back just after the expression, relative to the startPos that
                    // may have moved.
                    endPos = startPos + expression.Length;

                    Index = line.IndexOf('(', endPos);
                    // Searched again because the call above may have shifted text.
                    IndexOfCloseParen = _g229._g234(line, Index, BracketType.Round);

                    // Replace the text ".Chars(xxx)" with "[xxx]".
                    if (IndexOfCloseParen + 1 < line.Length && _g1444._g1446(line.Substring(IndexOfCloseParen + 1).TrimStart(), '+'))
                    {
                        // A char indexed out and followed by '+' is turned into a string unless
                        // ".ToString" already follows. The insertion sits after the close paren,
                        // so IndexOfCloseParen stays valid.
                        if (!_g1444._g1448(line.Substring(IndexOfCloseParen + 1), ".ToString"))
                            line = line.Insert(IndexOfCloseParen + 1, ".ToString()");
                    }
                    // Handle the ".Chars(xxx)" concatenated on the right.
                    else if (startPos > 0)
                    {
                        // The same rule applies when the indexed char is the right-hand operand of
                        // a '+'.
                        char CharBeforeChar = _g1454._g1508(line, startPos - 1);
                        if (CharBeforeChar == '+' && !_g1444._g1448(line.Substring(IndexOfCloseParen + 1), ".ToString"))
                            line = line.Insert(IndexOfCloseParen + 1, ".ToString()");
                    }

                    // The close paren is replaced before the earlier ".Chars(" text. That way
                    // shrinking those 7 characters to 1 cannot shift IndexOfCloseParen. Example:
                    // in "s.Chars(i)", with startPos 0 and endPos 1, the result is "s[i]".
                    _g1454._g1484(ref line, IndexOfCloseParen, 1, "]");
                    // Assumes ".Chars(" starts exactly at endPos, with no spaces between.
                    _g1454._g1484(ref line, endPos, ".Chars(".Length, "[");
                }
            }
        }
        else if (Char == '/' || Char == '*')
        {
            // A division or multiplication operand is wrapped in System.Convert.ToSingle. Only
            // expression.Length characters from startPos are replaced.
            _g1454._g1484(ref line, startPos, expression.Length, "System.Convert.ToSingle(" + expression + ")");
        }
        else if (Char == '=' || Char == '+' || Char == '!')
        {
            // Handle a direct comparison.

            int IndexOfOperator = line.IndexOf(Char, endPos);
            // Works out the two-character operator when '=' follows. A lone '!' leaves Operator
            // empty, and nothing below matches it.
            string Operator = "";
            if (IndexOfOperator + 1 < line.Length && line[IndexOfOperator + 1] == '=')
            {
                if (Char == '!')
                    Operator = "!=";
                else if (Char == '=')
                    Operator = "==";
                else if (Char == '+')
                    Operator = "+=";
            }
            else
            {
                if (Char == '=')
                    Operator = "=";
                else if (Char == '+')
                    Operator = "+";
            }

            // For "==" the offset IndexOfOperator + Operator.Length - 1 is the operator's second
            // character. Every operand lookup below is taken from there.
            if (Operator == "==" || Operator == "!=")
            {
                // The other operand of the comparison, found from the end of the operator by
                // _g1036._g1077.
                string StringAfter = _g1036._g1077(line, IndexOfOperator + Operator.Length - 1, OperatorPrecedence.None).Trim();
                if (StringAfter.Length > 0)
                {
                    if (_g1101._g1147(StringAfter) == PrimitiveType.Boolean)
                    {
                        // Skipped when _g1323._g1327 is set. Otherwise a Boolean other side makes
                        // this expression get wrapped in System.Convert.ToBoolean.
                        if (!_g1323._g1327)
                        {
                            // If the other member evaluates to Boolean, change the other member with a convert method.
                            string NewValue = "System.Convert.ToBoolean(" + expression + ")";
                            // Replaces endPos - startPos characters, so the whole framed span goes
                            // inside the call.
                            _g1454._g1484(ref line, startPos, endPos - startPos, NewValue);

                            // Finds the expression again inside the wrapper so the caller's
                            // positions follow it. endPos is rebuilt from its length.
                            startPos = _g1454._g1491(line, expression, startPos, false, false);

                            endPos = startPos + expression.Length;
                        }
                    }
                    else
                    {
                        // Where the other operand starts in the line, searched from just after the
                        // operator.
                        int IndexOfOtherMember = _g1444._g1451(line, StringAfter, IndexOfOperator + Operator.Length);
                        string StringAfterCopy = StringAfter;
                        // The fixer works on a copy. The line is changed only when FixString
                        // returns true, and then none of the string-comparison rewrites below run.
                        if (DeclaredTypeFixer.FixString(ref StringAfterCopy, false, false))
                        {
                            // Replaces the original operand length with the fixed text.
                            _g1454._g1484(ref line, IndexOfOtherMember, StringAfter.Length, StringAfterCopy);
                        }
                        else if (_g1323._g1329)
                        {
                            // The replaced span runs from this expression's start to the end of
                            // the other operand, so the operator is replaced as well.
                            int EndPos = IndexOfOtherMember + StringAfter.Length;

                            // The strict form passes each operand through _g2051._g2082 with false
                            // before it goes into string.Equals. Both forms compare with
                            // OrdinalIgnoreCase, and "!=" becomes a negated call.
                            if (Options.ConversionOptions.StrictConversionOfStringComparisons)
                            {
                                string @string = _g2051._g2082(expression, false);
                                string StringAfterString = _g2051._g2082(StringAfter, false);
                                // When Options.ConversionOptions.StrictConversionOfStringComparisons is set, both operands are first passed
                                // through _g2051._g2082 before going into string.Equals.
                                if (Operator == "==")
                                    _g1454._g1484(ref line, startPos, EndPos - startPos, "string.Equals(" + @string + ", " + StringAfterString + ", System.StringComparison.OrdinalIgnoreCase)");
                                else if (Operator == "!=")
                                    _g1454._g1484(ref line, startPos, EndPos - startPos, "! string.Equals(" + @string + ", " + StringAfterString + ", System.StringComparison.OrdinalIgnoreCase)");
                            }
                            else if (Operator == "==")
                                _g1454._g1484(ref line, startPos, EndPos - startPos, "string.Equals(" + expression + ", " + StringAfter + ", System.StringComparison.OrdinalIgnoreCase)");
                            else if (Operator == "!=")
                                _g1454._g1484(ref line, startPos, EndPos - startPos, "! string.Equals(" + expression + ", " + StringAfter + ", System.StringComparison.OrdinalIgnoreCase)");
                        }
                        else if (Options.ConversionOptions.StrictConversionOfStringComparisons && !_g1101._g1113(expression) && !_g1101._g1113(StringAfterCopy) && StringAfterCopy != "null" && StringAfterCopy != "\"\"")
                        {
                            // The later operand is replaced first so startPos, which lies before
                            // it, stays valid. The order of these two calls matters.
                            _g1454._g1484(ref line, IndexOfOtherMember, StringAfterCopy.Length, _g2051._g2082(StringAfterCopy, true));
                            _g1454._g1484(ref line, startPos, expression.Length, _g2051._g2082(expression, true));
                        }
                    }
                }
            }
            else if (Operator == "=" || Operator == "+" || Operator == "+=")
            {
                // Everything after the operator is rewritten as one piece and then joined back
                // onto the unchanged prefix.
                string StringAfterAssignmentOp = line.Substring(IndexOfOperator + Operator.Length);
                // _g1806 runs before ConvertCharLiteralsInConcatenation. Both work on the same
                // tail string in that order.
                Copyright_LorriVik_g1785._g1806(ref StringAfterAssignmentOp, option);
                ConvertCharLiteralsInConcatenation(ref StringAfterAssignmentOp);
                line = line.Substring(0, IndexOfOperator + Operator.Length) + StringAfterAssignmentOp;
            }

            if (Operator == "=" || Operator == "+=")
            {
                // Found the same way as the comparison operand above, from the last character of
                // the operator.
                string StringBeforeAssignment = _g1036._g1077(line, IndexOfOperator + Operator.Length - 1, OperatorPrecedence.None).Trim();
                if (StringBeforeAssignment.Length > 0)
                {
                    // Searched only after the operator, so the text found is the right-hand
                    // operand.
                    int IndexOfOtherMember = _g1444._g1451(line, StringBeforeAssignment, IndexOfOperator + Operator.Length);

                    int EndPos = IndexOfOtherMember + StringBeforeAssignment.Length;
                    // Skips operands that end in ']', and operands followed by "as " or by '?'.
                    if (StringBeforeAssignment[StringBeforeAssignment.Length - 1] != ']' && (EndPos >= line.Length || !_g1444._g1448(line.Substring(EndPos).TrimStart(), "as ")) && (EndPos >= line.Length || !_g1444._g1446(line.Substring(EndPos).TrimStart(), '?')))
                    {
                        string StringBeforeAssignmentCopy = StringBeforeAssignment;
                        // The flags tell FixString whether this is a plain assignment or a "+=".
                        // If it makes a change, the line is updated and the method returns, so the
                        // char-array step below does not run.
                        if (DeclaredTypeFixer.FixString(ref StringBeforeAssignmentCopy, Operator == "=", Operator == "+="))
                        {
                            _g1454._g1484(ref line, IndexOfOtherMember, StringBeforeAssignment.Length, StringBeforeAssignmentCopy);
                            return;
                        }
                    }
                }

                // If the other member is a string, and is a char[] type, create a new string from the character array by applying
                // the String initializer. (Do not create a new string if using a regular reference such as CharAry = StrVar.
                bool NewStringNeeded = false;
                // Checks the text after the operator for a new char-array expression. The form
                // searched for depends on App._g42.
                string AfterOp = line.Substring(IndexOfOperator + Operator.Length);
                if (App._g42 == SourceLanguage.CPlusCode)
                {
                    if (_g1444._g1448(AfterOp.TrimStart(), "new array<Char>"))
                        NewStringNeeded = true;
                }
                else if (_g1444._g1448(AfterOp.TrimStart(), "new char[]") || _g1444._g1448(AfterOp.TrimStart(), "new System.Char[]"))
                    NewStringNeeded = true;
                // The whole right-hand side is wrapped, trimmed, in a string constructor. It is "
                // new string(" for C# and " new String(" for other languages, and a space is kept
                // after the operator.
                if (NewStringNeeded)
                {
                    if (App._g42 == SourceLanguage.CSharpCode)
                        line = line.Substring(0, IndexOfOperator + Operator.Length) + " new string(" + AfterOp.Trim() + ")";
                    else
                        line = line.Substring(0, IndexOfOperator + Operator.Length) + " new String(" + AfterOp.Trim() + ")";
                }
            }
        }
        else
        {
            // Only '<' and '>' produce an operator here. Any other character leaves Operator
            // empty, and the line is not changed.
            string Operator = "";

            if (Char == '<')
            {
                // A space is put between the expression and '<' first, so the two position checks
                // can look for expression + " <=" or " <" exactly at startPos.
                _g1454.Copyright_LorriVik_g1485(ref line, expression + "<", expression + " <", false, false, false);
                if (_g1454.Copyright_LorriVik_g1490(line, expression + " <=", startPos, false, false) == startPos)
                    Operator = "<=";
                else if (_g1454.Copyright_LorriVik_g1490(line, expression + " <", startPos, false, false) == startPos)
                    Operator = "<";
            }
            else if (Char == '>')
            {
                char CharBeforeOperand;
                // '\0' stands for "nothing before" when the expression starts the line.
                if (startPos > 0)
                    CharBeforeOperand = _g1454._g1508(line, startPos - 1);
                else
                    CharBeforeOperand = '\0';
                // An operand right after '<' or ',' is not treated as the left side of a '>'
                // comparison.
                if (CharBeforeOperand != '<' && CharBeforeOperand != ',')
                {
                    _g1454.Copyright_LorriVik_g1485(ref line, expression + ">", expression + " >", false, false, false);
                    if (_g1454.Copyright_LorriVik_g1490(line, expression + " >=", startPos, false, false) == startPos)
                        Operator = ">=";
                    else if (_g1454.Copyright_LorriVik_g1490(line, expression + " >", startPos, false, false) == startPos)
                        Operator = ">";
                }
            }

            // Runs only when an ordering operator was confirmed at startPos.
            if (Operator.Length > 0)
            {

                // The index just past the expression, the inserted space and the operator. For "a
                // <b" with expression "a" at 0, it is 0 + 1 + 1 + 1 = 3, where 'b' sits, so a
                // space is inserted to give "a < b".
                int LocAfterVarName = startPos + expression.Length + 1 + Operator.Length;
                if (line[LocAfterVarName] != ' ')
                {
                    line = line.Insert(LocAfterVarName, " ");
                }

                // From here the comparison becomes a call that returns a number, compared with 0
                // by the same operator.
                int IndexOfOperator = _g1444._g1451(line, Operator, endPos);
                string StringAfterOperator = _g1036._g1077(line, IndexOfOperator + Operator.Length - 1, OperatorPrecedence.None);
                if (StringAfterOperator.Trim() != _g2229.Copyright_LorriVik_g2415)
                {
                    // The position is found with the untrimmed text because that is what appears
                    // in the line. It is trimmed only afterwards.
                    int IndexOfOtherArg = _g1444._g1451(line, StringAfterOperator, IndexOfOperator);
                    int EndPos = IndexOfOtherArg + StringAfterOperator.Length;

                    StringAfterOperator = StringAfterOperator.Trim();
                    // The return value is ignored. Any change FixString makes through ref is used
                    // in the call text.
                    DeclaredTypeFixer.FixString(ref StringAfterOperator, false, false);
                    // _g1323._g1329 chooses string.Compare with OrdinalIgnoreCase. Otherwise
                    // string.CompareOrdinal is used.
                    if (_g1323._g1329)
                    {
                        if (Options.ConversionOptions.StrictConversionOfStringComparisons)
                        {
                            string @string = _g2051._g2082(expression, false);
                            string StringAfterOperatorString = _g2051._g2082(StringAfterOperator, false);
                            // The strict option passes both operands through _g2051._g2082 with
                            // false first.
                            _g1454._g1484(ref line, startPos, EndPos - startPos, "string.Compare(" + @string + ", " + StringAfterOperatorString + ", System.StringComparison.OrdinalIgnoreCase) " + Operator + " 0");
                        }
                        else
                            _g1454._g1484(ref line, startPos, EndPos - startPos, "string.Compare(" + expression + ", " + StringAfterOperator + ", System.StringComparison.OrdinalIgnoreCase) " + Operator + " 0");

                        // Moves the positions onto the expression inside the call.
                        // "string.Compare(" is 15 characters, so startPos 4 becomes 19.
                        startPos = startPos + "string.Compare(".Length;
                        endPos = startPos + expression.Length;
                    }
                    else
                    {
                        if (Options.ConversionOptions.StrictConversionOfStringComparisons)
                        {
                            string @string = _g2051._g2082(expression, false);
                            string StringAfterOperatorString = _g2051._g2082(StringAfterOperator, false);
                            _g1454._g1484(ref line, startPos, EndPos - startPos, "string.CompareOrdinal(" + @string + ", " + StringAfterOperatorString + ") " + Operator + " 0");
                        }
                        else
                            _g1454._g1484(ref line, startPos, EndPos - startPos, "string.CompareOrdinal(" + expression + ", " + StringAfterOperator + ") " + Operator + " 0");
                        // "string.CompareOrdinal(" is 22 characters, so the expression now starts
                        // 22 characters later.
                        startPos = startPos + "string.CompareOrdinal(".Length;
                        endPos = startPos + expression.Length;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs _g1769 on every expression that ends in a member name from _g1101's three collections.
    /// Each collection has its own rule about what may follow the name. Any set App._g21 returns at
    /// once, leaving the rest of the line unscanned.
    /// </summary>
    public static void Copyright_LorriVik_g1770(ref string line, bool option)
    {
        // None of the searched patterns can match without a '.'.
        if (line.IndexOf('.') == -1)
            return;

        // Instance Methods
        foreach (string InstanceMethodName in _g1101._g1104)
        {
            int Index = -1;
            // Adding 1 to the found index of "." + name gives the position of the name itself. A
            // not-found result of -1 becomes 0 and ends the loop. For example, ".Length" found at
            // 5 gives Index 6.
            while ((Index = _g1454.Copyright_LorriVik_g1490(line, "." + InstanceMethodName, Index + 1, false, false) + 1) > 0)
            {
                if (App._g21)
                    return;

                // This collection is handled only when the name is not followed by '(' or ends the
                // line.
                if (Index + InstanceMethodName.Length == line.Length || _g1454._g1506(line, Index + InstanceMethodName.Length) != '(')
                {
                    // The operand before the member. It is skipped when it is empty or when
                    // _g2102._g139 accepts it.
                    string VarName = _g1036.Copyright_LorriVik_g1095(line, Index);
                    if (VarName.Length > 0 && !_g2102._g139(VarName))
                    {
                        int StartPos = _g1444._g1453(line, VarName, Index);
                        int EndPos = Index + InstanceMethodName.Length;
                        // The text passed on runs from the start of the operand through the end of
                        // the member name.
                        string StringWithVarName = line.Substring(StartPos, EndPos - StartPos);

                        _g1769(ref line, StringWithVarName, ref StartPos, ref EndPos, option);
                    }
                }
            }
        }

        foreach (string InstanceMethodName in _g1101._g1106)
        {
            int Index = -1;
            while ((Index = _g1454.Copyright_LorriVik_g1490(line, "." + InstanceMethodName, Index + 1, false, false) + 1) > 0)
            {
                if (App._g21)
                    return;

                // This collection is handled only when an argument list follows the name.
                if (Index + InstanceMethodName.Length < line.Length && _g1454._g1506(line, Index + InstanceMethodName.Length) == '(')
                {
                    int IndexOfParen = line.IndexOf('(', Index + InstanceMethodName.Length);
                    int IndexOfCloseParen = _g229._g234(line, IndexOfParen, BracketType.Round);
                    // An unmatched parenthesis ends the whole method, not just this match.
                    if (IndexOfCloseParen == -1)
                        return;
                    string Param = _g229.Copyright_LorriVik_g230(line, IndexOfParen, IndexOfCloseParen).Trim();

                    // Calls with an empty argument list are left alone for this collection.
                    if (Param.Length > 0)
                    {
                        string VarName = _g1036.Copyright_LorriVik_g1095(line, Index);
                        if (VarName.Length > 0)
                        {
                            int StartPos = _g1444._g1453(line, VarName, Index);
                            // The span includes the closing parenthesis, so the whole call is the
                            // expression.
                            int EndPos = IndexOfCloseParen + 1;
                            string StringWithVarName = line.Substring(StartPos, EndPos - StartPos);

                            _g1769(ref line, StringWithVarName, ref StartPos, ref EndPos, option);
                            // If _g1036._g1043 accepts the span after the first pass, it is
                            // widened by one character on each side and converted again. For
                            // example, StartPos 4 and EndPos 12 become 3 and 13. The positions
                            // used are the ones _g1769 may have moved.
                            if (_g1036._g1043(line, StartPos, EndPos))
                            {
                                EndPos++;
                                StartPos--;
                                StringWithVarName = line.Substring(StartPos, EndPos - StartPos);

                                _g1769(ref line, StringWithVarName, ref StartPos, ref EndPos, option);
                            }
                        }
                    }
                }
            }
        }

        // This collection accepts a name with an empty "()" after it or a name with no
        // parentheses. EndPos is set in both branches before it is used.
        foreach (string InstanceMethodName in _g1101.Copyright_LorriVik_g1105)
        {
            int StartPos = -1;
            int EndPos;
            int Index = -1;
            while ((Index = _g1454.Copyright_LorriVik_g1490(line, "." + InstanceMethodName, Index + 1, false, false) + 1) > 0)
            {
                if (App._g21)
                    return;

                string StringWithVarName;

                // Check for method with parenthesis.
                if (Index + InstanceMethodName.Length < line.Length && _g1454._g1506(line, Index + InstanceMethodName.Length) == '(')
                {
                    int IndexOfParen = line.IndexOf('(', Index + InstanceMethodName.Length);
                    int IndexOfCloseParen = _g229._g234(line, IndexOfParen, BracketType.Round);
                    if (IndexOfCloseParen == -1)
                        return;
                    // A call with arguments is skipped and the search goes on.
                    if (IndexOfCloseParen != IndexOfParen + 1)
                        continue;

                    string ExprBeforeCall = _g1036.Copyright_LorriVik_g1095(line, Index);
                    // With parentheses, an operand rejected by _g2102._g139 is skipped. The branch
                    // without parentheses does not make this check.
                    if (ExprBeforeCall.Length == 0 || _g2102._g139(ExprBeforeCall))
                        continue;

                    StartPos = _g1444._g1453(line, ExprBeforeCall, Index);
                    EndPos = IndexOfCloseParen + 1;
                    StringWithVarName = line.Substring(StartPos, EndPos - StartPos);
                }
                else
                {
                    string ExprBeforeCall = _g1036.Copyright_LorriVik_g1095(line, Index);
                    if (ExprBeforeCall.Length == 0)
                        continue;
                    StartPos = _g1444._g1453(line, ExprBeforeCall, Index);
                    EndPos = Index + InstanceMethodName.Length;
                    StringWithVarName = line.Substring(StartPos, EndPos - StartPos);
                }

                // Same two-pass conversion as in the loop above, including the one-character
                // widening when _g1036._g1043 accepts the span.
                _g1769(ref line, StringWithVarName, ref StartPos, ref EndPos, option);
                if (_g1036._g1043(line, StartPos, EndPos))
                {
                    EndPos++;
                    StartPos--;
                    StringWithVarName = line.Substring(StartPos, EndPos - StartPos);

                    _g1769(ref line, StringWithVarName, ref StartPos, ref EndPos, option);
                }
            }
        }
    }

    /// <summary>
    /// Appends ".ToString()" to the expression in line[startPos..endPos) when it is joined by '+'
    /// to a quoted string on either side. For example, "a" + c becomes "a" + c.ToString().
    /// </summary>
    public static void _g1771(ref string line, int startPos, int endPos)
    {
        // If using the concatenation operator, no conversion is needed, but a ".ToString()" is needed when going
        // from a char to a string.

        if (_g1323._g1327)
            return;

        // Left-hand case. The '+' found before the expression must itself be preceded by a closing
        // quote. The method then returns whether or not text was inserted, so the right-hand case
        // is not checked.
        if (startPos > 0 && _g1454._g1508(line, startPos - 1) == '+')
        {
            int ConcatPosition = _g1454._g1494(line, '+', startPos);
            if (_g1454._g1508(line, ConcatPosition - 1) == '"')
            {
                // No insertion when a '.' already follows the expression directly.
                if (endPos >= line.Length || line[endPos] != '.')
                    line = line.Insert(endPos, ".ToString()");
            }
            return;
        }
        // Right-hand case. The character after the '+' that follows the expression must be an
        // opening quote.
        if (endPos < line.Length && _g1454._g1506(line, endPos) == '+')
        {
            int IndexOfOpenQuote = _g1454.Copyright_LorriVik_g1490(line, '+', endPos);
            if (_g1454._g1506(line, IndexOfOpenQuote + 1) == '"')
                line = line.Insert(endPos, ".ToString()");
        }
    }

    /// <summary>
    /// Returns true when the expression in line[startPos..endPos) is replaced with the text from
    /// _g1763 because it is compared with, or assigned from, a typed variable. In that case
    /// startPos and endPos are moved onto the expression again.
    /// </summary>
    public static bool _g1772(ref string line, string expression, ref int startPos, ref int endPos)
    {
        // Either flag turns the method off.
        if (_g1323._g1327)
            return false;
        if (Options.ConversionOptions.SuppressCasting)
            return false;

        // First part: the expression is the left side of a comparison.
        if (endPos < line.Length)
        {
            char CharAfter = _g1454._g1506(line, endPos);
            // A following '.', '[' or '(' means the expression goes on past endPos, so it is left
            // alone.
            if (CharAfter == '.' || CharAfter == '[' || CharAfter == '(')
                return false;

            if (App._g42 == SourceLanguage.CPlusCode)
            {
                // C++ only: no rewrite when ':' or '-' follows the expression.
                if (CharAfter == ':' || CharAfter == '-') // Check for colons or negative signs after.
                    return false;
            }
            if (App._g42 == SourceLanguage.CSharpCode)
            {
                if (_g1444._g1448(line.Substring(endPos).TrimStart(), "as "))
                    return false;
            }
            // In Java, objects use the instanceof operator.
            else if (App._g42 == SourceLanguage.JavaCode && _g1444._g1448(line.Substring(endPos).TrimStart(), "instanceof "))
                return false;

            // A ')' right before the expression is taken as a cast already present.
            if (startPos > 0)
            {
                // Check for cast.
                if (_g1454._g1508(line, startPos - 1) == ')')
                    return false;
            }

            // Check for char variable comparison.
            string Op;
            // "<=" and ">=" are checked before '<' and '>', so a two-character operator is never
            // read as its first character.
            if (CharAfter == '=' && _g1444._g1448(line.Substring(endPos).TrimStart(), "=="))
                Op = "==";
            else if (CharAfter == '!' && _g1444._g1448(line.Substring(endPos).TrimStart(), "!="))
                Op = "!=";
            else if (CharAfter == '<' && _g1444._g1448(line.Substring(endPos).TrimStart(), "<="))
                Op = "<=";
            else if (CharAfter == '<')
                Op = "<";
            else if (CharAfter == '>' && _g1444._g1448(line.Substring(endPos).TrimStart(), ">="))
                Op = ">=";
            else if (CharAfter == '>')
                Op = ">";
            else
                Op = "";
            if (Op.Length > 0)
            {
                // The first occurrence of the operator's first character at or after endPos.
                int IndexOfOp = line.IndexOf(CharAfter, endPos);
                string StringAfter = _g1036._g1077(line, IndexOfOp + Op.Length - 1, OperatorPrecedence.None).Trim();

                string StrVarName, StrOp, StrOperand;
                // _g1101._g149 splits the other operand into a variable name, an operator and an
                // operand. They are joined again with no spaces between them before being passed
                // to _g1763.
                if (_g1101._g149(StringAfter, false, out StrVarName, out StrOp, out StrOperand))
                {
                    // Nothing is done when _g1101._g1141 gives no type for the variable.
                    PrimitiveType VarType = _g1101._g1141(StrVarName);
                    if (VarType != PrimitiveType.None)
                    {
                        bool NeedsChange;
                        string Replaced = _g1763(expression, StrVarName + StrOp + StrOperand, VarType, out NeedsChange);
                        if (NeedsChange)
                        {
                            // Only expression.Length characters are replaced. The operator and the
                            // other side stay where they are.
                            _g1454._g1484(ref line, startPos, expression.Length, Replaced);

                            // Finds the expression again from its old start so the caller's
                            // positions follow it.
                            startPos = _g1454._g1491(line, expression, startPos, false, true);

                            endPos = startPos + expression.Length;
                            return true;
                        }
                    }
                }
            }
        }
        // Second part: the expression is the right side of a '=' that comes just before it.
        if (startPos > 0)
        {
            // Check for char variable comparison.
            bool OpAfter = false;
            int OpPos = -1;
            char CharBefore = _g1454._g1508(line, startPos - 1);
            if (CharBefore == '=')
            {
                int IndexOfOp = line.LastIndexOf('=', startPos - 1);
                // Tells "==" or "!=" apart from a single '='. OpAfter is true only for a single
                // '=', and OpPos then marks that character.
                if (line[IndexOfOp - 1] == '=' || line[IndexOfOp - 1] == '!')
                {
                    OpPos = IndexOfOp - 1;
                    OpAfter = false;
                }
                else
                {
                    OpPos = IndexOfOp;
                    OpAfter = true;
                }
            }

            if (OpPos > -1)
            {
                // An expression that is also followed by a comparison operator is left alone.
                char CharAfter = _g1454._g1506(line, endPos);
                if (CharAfter == '=' || CharAfter == '!' || CharAfter == '<' || CharAfter == '>')
                    return false;

                // The operand before the operator, found by _g1036._g1076 from OpPos.
                string StringBefore = _g1036._g1076(line, OpPos, OperatorPrecedence.None).Trim();
                string StrVarName, StrOp, StrOperand;
                if (_g1101._g149(StringBefore, false, out StrVarName, out StrOp, out StrOperand))
                {
                    PrimitiveType VarType = _g1101._g1141(StrVarName);
                    // After a single '=' any parsed operand qualifies. After "==" or "!=" the
                    // variable's type must be known and not String.
                    if (OpAfter || (VarType != PrimitiveType.None && VarType != PrimitiveType.String))
                    {
                        bool NeedsChange;
                        string Replaced = _g1763(expression, StrVarName + StrOp + StrOperand, VarType, out NeedsChange);
                        if (NeedsChange)
                        {
                            _g1454._g1484(ref line, startPos, expression.Length, Replaced);

                            startPos = _g1454._g1491(line, expression, startPos, false, true);

                            endPos = startPos + expression.Length;
                            return true;
                        }
                    }
                }
            }
        }
        // Also reached when the checks pass but _g1763 reports no change.
        return false;
    }

    /// <summary>
    /// Rewrites the first parenthesised argument list in line. The FixBoolean rewrite is tried
    /// first, and FixNullableBooleanComparison is used only when FixBoolean reports no change.
    /// </summary>
    public static void _g1774(ref string line)
    {
        // Only the first '(' in the line and its matching ')' are looked at.
        int IndexOfOpenParen = line.IndexOf('(');
        int IndexOfCloseParen = _g229._g234(line, IndexOfOpenParen, BracketType.Round);
        if (IndexOfCloseParen > -1)
        {
            // The argument text is trimmed. If a fixer changes it, the whole inner span is
            // overwritten, so spaces just inside the parentheses are dropped.
            string Param = _g229.Copyright_LorriVik_g230(line, IndexOfOpenParen, IndexOfCloseParen).Trim();

            string ParamCopy = Param;
            if (DeclaredTypeFixer.FixBoolean(ref ParamCopy))
                _g1454._g1484(ref line, IndexOfOpenParen + 1, IndexOfCloseParen - IndexOfOpenParen - 1, ParamCopy);
            else
            {
                if (DeclaredTypeFixer.FixNullableBooleanComparison(ref ParamCopy))
                    _g1454._g1484(ref line, IndexOfOpenParen + 1, IndexOfCloseParen - IndexOfOpenParen - 1, ParamCopy);
            }
        }
    }
}
