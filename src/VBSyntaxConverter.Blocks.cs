/*
 * Rewrites VB-style source text one line at a time while converting it to C# or Java, with
 * App._g42 choosing between the two outputs. Each method takes the line by ref and edits it in
 * place. The edits add static modifiers, turn Exit and Continue statements into jumps to numbered
 * labels, insert casts around assignments, rewrite op_ calls as plain operators, and prepare With,
 * Select Case and lambda headers. State lives in the caller's arguments: the BlockInfo list and
 * label counters persist across lines, one SelectInfo is pushed per Select, and some methods
 * insert into or reindent the shared lines list. Several scans return early when App._g21 is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;

static internal partial class VBSyntaxConverter
{
    /// <summary>
    /// Inserts Keywords.Static into a declaration line. With prependKeyword it goes in front of the
    /// trimmed text, behind the prefix that _g1461 returns. Otherwise it goes right after whichever
    /// of Public, Private or Internal the _g1466 check accepts first, tested in that order;
    /// 'Private ' is replaced by 'Private ' plus Static plus a space. A line that passes none of
    /// the checks is left as it is.
    /// </summary>
    public static void Copyright_LorriVik_g1755(ref string line, bool prependKeyword)
    {
        if (prependKeyword)
        {
            line = _g1454._g1461(line) + Keywords.Static + " " + line.TrimStart();
        }
        else if (_g1454._g1466(line.TrimStart(), Keywords.Public, false, false))
        {
            _g1454._g1486(ref line, Keywords.Public + " ", Keywords.Public + " " + Keywords.Static + " ", false, false, false);
        }
        else if (_g1454._g1466(line.TrimStart(), Keywords.Private, false, false))
        {
            _g1454._g1486(ref line, Keywords.Private + " ", Keywords.Private + " " + Keywords.Static + " ", false, false, false);
        }
        else if (_g1454._g1466(line.TrimStart(), Keywords.Internal, false, false))
        {
            _g1454._g1486(ref line, Keywords.Internal + " ", Keywords.Internal + " " + Keywords.Static + " ", false, false, false);
        }
    }

    /// <summary>
    /// Rewrites an Exit statement as a jump to a numbered label on the enclosing block of blockType
    /// and returns true. It returns false with the line untouched when blocks is empty, or when the
    /// target block is met before any For, Do, While or qualifying Select. Example: with blocks
    /// [For, Do] and an Exit For, the Do stops the scan and the note is recorded. The For then gets
    /// label 1 from an exitLabelCount of 0, and the line ends up with 'goto ExitLabel1'.
    /// </summary>
    public static bool _g1756(ref string line, ref int exitLabelCount, List<BlockInfo> blocks, VbBlockType blockType, string exitStatement)
    {
        if (blocks.Count > 0)
        {
            // Try blocks skip the scan below: an ExitTry note is recorded and the line is always
            // rewritten.
            if (blockType == VbBlockType.TryBlock)
            {
                _g716._g732(ConversionNote.ExitTry);
            }
            else
            {
                // Scans from the innermost block outward. A block of blockType found first means
                // nothing lies between it and the Exit, so the method returns false. A For, Do,
                // While, or a Select whose _g1821 is false, stops the scan because it sits in
                // between. The && binds tighter than the ||, so _g1821 only qualifies the Select
                // test.
                for (int index = blocks.Count - 1; index >= 0; index--)
                {
                    BlockInfo block = blocks[index];
                    if (block.Copyright_LorriVik_g1815 == blockType)
                    {
                        return false;
                    }
                    if (block.Copyright_LorriVik_g1815 == VbBlockType.ForBlock ||
                        block.Copyright_LorriVik_g1815 == VbBlockType.DoBlock ||
                        block.Copyright_LorriVik_g1815 == VbBlockType.WhileBlock ||
                        block.Copyright_LorriVik_g1815 == VbBlockType.SelectBlock && !block._g1821)
                    {
                        break;
                    }
                }
                // Reached when the scan stopped at an intervening block or found no block of
                // blockType at all.
                _g716._g732(ConversionNote.ExitStatementNotMatchingImmediatelyEnclosingBlock);
            }
            int labelNumber = 0;
            // Finds the innermost block of blockType again, this time to set its _g1816 flag and
            // give it a label number.
            for (int index = blocks.Count - 1; index >= 0; index--)
            {
                BlockInfo block = blocks[index];
                if (block.Copyright_LorriVik_g1815 == blockType)
                {
                    block._g1816 = true;
                    // A block keeps the first number it is given, so every Exit aimed at the same
                    // block shares one label, and exitLabelCount only grows when a new block needs
                    // one. If no block of blockType is on the list, labelNumber stays 0.
                    if (block._g1817 == 0)
                    {
                        exitLabelCount++;
                        block._g1817 = exitLabelCount;
                    }
                    labelNumber = block._g1817;
                    break;
                }
            }
            // Java output uses a labelled break, other output a goto; the exitStatement text in
            // the line is replaced by that jump.
            if (App._g42 == SourceLanguage.JavaCode)
            { _g1454.Copyright_LorriVik_g1485(ref line, exitStatement, "break ExitLabel" + labelNumber, false, false, false); }
            else
            { _g1454.Copyright_LorriVik_g1485(ref line, exitStatement, "goto ExitLabel" + labelNumber, false, false, false); }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counterpart for Continue statements, numbering blocks through _g1819 and continueLabelCount
    /// and setting _g1818. There is no Try handling, and a Select block never stops the scan, so
    /// only a For, Do or While in between forces a label. Example: inside [While, For], a Continue
    /// aimed at the While records the note and gives the While label 1 from a count of 0. The line
    /// then gets 'goto ContinueLabel1', or 'continue ContinueLabel1' for Java.
    /// </summary>
    public static bool _g1757(ref string line, ref int continueLabelCount, List<BlockInfo> blocks, VbBlockType blockType, string continueStatement)
    {
        if (blocks.Count > 0)
        {
            // Returns false, leaving the line alone, when a block of blockType is met before any
            // For, Do or While; other block kinds are passed over.
            for (int index = blocks.Count - 1; index >= 0; index--)
            {
                BlockInfo block = blocks[index];
                if (block.Copyright_LorriVik_g1815 == blockType)
                {
                    return false;
                }
                if (block.Copyright_LorriVik_g1815 == VbBlockType.ForBlock ||
                    block.Copyright_LorriVik_g1815 == VbBlockType.DoBlock ||
                    block.Copyright_LorriVik_g1815 == VbBlockType.WhileBlock)
                {
                    break;
                }
            }
            // The note is recorded whenever the scan did not return, including when no block of
            // blockType exists.
            _g716._g732(ConversionNote.ContinueStatementNotMatchingImmediatelyEnclosingBlock);
            int labelNumber = 0;
            for (int index = blocks.Count - 1; index >= 0; index--)
            {
                BlockInfo block = blocks[index];
                if (block.Copyright_LorriVik_g1815 == blockType)
                {
                    block._g1818 = true;
                    // As with exit labels, the first number given to a block is reused by later
                    // Continue statements aimed at it; without a match labelNumber stays 0.
                    if (block._g1819 == 0)
                    {
                        continueLabelCount++;
                        block._g1819 = continueLabelCount;
                    }
                    labelNumber = block._g1819;
                    break;
                }
            }
            if (App._g42 == SourceLanguage.JavaCode)
            { _g1454.Copyright_LorriVik_g1485(ref line, continueStatement, "continue ContinueLabel" + labelNumber, false, false, false); }
            else
            { _g1454.Copyright_LorriVik_g1485(ref line, continueStatement, "goto ContinueLabel" + labelNumber, false, false, false); }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Inserts a cast built from the variable in front of the value assigned after '='. This
    /// happens only when the value resolves through _g1101._g149 to a type with no array suffix,
    /// its type-argument count equals variable._g2422, and _g1101._g1153 accepts it against
    /// variable._g2423. Nothing changes when _g2423 is empty, when the sign is the first half of
    /// '==', or when the value text is empty.
    /// </summary>
    public static void _g1758(ref string line, _g2419 variable, int equalsIndex)
    {
        // equalsIndex is the index of '='
        if (variable._g2423.Length > 0 && equalsIndex < line.Length && _g1454._g1506(line, equalsIndex) == '=')
        {
            // The exact position of the '=' at or after equalsIndex is taken with IndexOf and used
            // both for the '==' check and as the start of the value search.
            int assignIndex = line.IndexOf('=', equalsIndex);
            if (_g1454._g1506(line, assignIndex + 1) != '=') // And not a ==
            {
                // The trimmed value text from _g1077 is located again in the line with _g1451, so
                // the cast lands at the value's real start rather than at any spaces before it.
                string value = _g1036._g1077(line, assignIndex, OperatorPrecedence.None).Trim();
                if (value.Length > 0)
                {
                    int valueStart = _g1444._g1451(line, value, assignIndex);
                    int valueEnd = valueStart + value.Length;
                    // Values followed by the As keyword and a space are left alone, because
                    // the text after them already qualifies the value.
                    if (_g1444._g1448(line.Substring(valueEnd).TrimStart(), Keywords.As + " "))
                    {
                        return;
                    }
                    string typeName;
                    string typeArguments;
                    string arraySuffix;
                    if (_g1101._g149(value, false, out typeName, out typeArguments, out arraySuffix))
                    {
                        if (arraySuffix.Length == 0 && _g596._g606(typeArguments) == variable._g2422)
                        {
                            if (_g1101._g1153(typeName, variable._g2423))
                            {
                                line = line.Insert(valueStart, "(" + variable.Copyright_LorriVik_g1175 + ")");
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds casts around an expression spanning start to end, where end is one past its last
    /// character, as the line[end] checks show. Two cases are handled in turn. First the expression
    /// is the value of an assignment, so the target's type decides the cast. Then the expression is
    /// itself the target, so the assigned value is cast to targetType. start and end are passed by
    /// ref and move with any inserted text, so the caller keeps pointing at the expression.
    /// </summary>
    public static void _g1759(ref string line, string targetType, string source, ref int start, ref int end)
    {
        // Either flag turns the whole method off before anything is inspected.
        if (_g1323._g1327) { return; }
        if (Options.ConversionOptions.SuppressCasting) { return; }
        if (start > 0)
        {
            // Check for assignment case.
            // start is where the expression begins, right after the '='.

            char previousChar = _g1454._g1508(line, start - 1);
            // The '=' must be a plain assignment, so text before start that ends in '==' or '!='
            // is rejected.
            if (previousChar == '=' && !_g1444._g1449(line.Substring(0, start).TrimEnd(), "==") && !_g1444._g1449(line.Substring(0, start).TrimEnd(), "!="))
            {
                // A '.' right after the expression means it is only the front of a longer member
                // access, so no cast is put before it. The end == line.Length test keeps line[end]
                // in range.
                if (end == line.Length || line[end] != '.')
                {
                    int assignIndex = line.LastIndexOf('=', start - 1);
                    string target = _g1036._g1076(line, assignIndex, OperatorPrecedence.None).Trim();
                    string targetTypeName;
                    string typeArguments;
                    string arraySuffix;
                    // The cast is added only when the target resolves, its type name differs from
                    // targetType, and that name is not Object.
                    if (_g1101._g149(target, true, out targetTypeName, out typeArguments, out arraySuffix) && targetTypeName != targetType && _g1101._g1141(targetTypeName) != PrimitiveType.Object)
                    {
                        string cast = "(" + targetTypeName + ")";
                        line = line.Insert(start, cast);
                        // Example: inserting '(Foo)' at start 10 moves start to 15 and end from 20
                        // to 25, so the second case below and the caller still see the same
                        // expression.
                        start += cast.Length;
                        end += cast.Length;
                    }
                }
            }
        }
        // Second case: an '=' found by _g1506 at end makes the expression the assignment target;
        // end already includes any shift from the first case.
        if (end < line.Length && _g1454._g1506(line, end) == '=')
        {
            int assignIndex = line.IndexOf('=', end);
            string valueText = line.Substring(assignIndex + 1).Trim();
            string value;
            string valueType;
            string typeArguments;
            string arraySuffix;
            // A trailing ';' is dropped before the value's type is resolved, and the cast goes in
            // front of that value text as found after the '='.
            value = valueText.TrimEnd(';');
            if (_g1101._g149(value, true, out valueType, out typeArguments, out arraySuffix) && valueType != targetType) {
                int typeArgumentCount = _g596._g606(typeArguments);
                // The cast is skipped when DeclarationLookup._g973 accepts the value's type and arity for
                // targetType.
                if (!DeclarationLookup._g973(valueType, typeArgumentCount, targetType)) {
                    int valueStart = _g1444._g1451(line, value, assignIndex + 1);
                    line = line.Insert(valueStart, "(" + targetType + ")");
                }
            }
        }
    }

    /// <summary>
    /// Replaces calls written as Class.op_Name(arguments) with operator syntax, handling each op_
    /// occurrence in turn. op_Explicit only records a note. op_Implicit becomes a cast to the type
    /// derived from the class name, with the argument list left in place. Other names become the
    /// matching operator when the argument count fits. Example: 'Point.op_Addition(p, q)' first has
    /// its argument text replaced to read 'Point.op_Addition(p + q)'. Then 'Point.op_Addition' is
    /// removed, leaving '(p + q)'.
    /// </summary>
    public static void Copyright_LorriVik_g1760(ref string line)
    {
        // Need to remove "ClassName.op_" and "(arguments".

        if (line.IndexOf('(') == -1 ||
        line.IndexOf('_') == -1) // Optimization.
        {
            return;
        }

        int operatorIndex = -1;
        // Each search starts one character past the previous hit, so an occurrence skipped by
        // continue is not found again; the length test ends the loop once the index passes the
        // end.
        while (line.Length > operatorIndex && (operatorIndex = _g1454.Copyright_LorriVik_g1490(line, "op_", operatorIndex + 1, true, false)) > -1)
        {
            if (App._g21)
            {
                return;
            }
            int openParen = line.IndexOf('(', operatorIndex);
            if (openParen == -1)
            {
                return; // parsing error
            }

            string operatorName = line.Substring(operatorIndex, openParen - operatorIndex).Trim();
            if (_g1454.Copyright_LorriVik_g1465(operatorName, "op_Explicit"))
            {
                _g716._g732(ConversionNote.OpExplicit);
                continue;
            }
            // operatorIndex - 1 leaves out the '.' before op_, and the class name is taken from
            // the text ending there; an empty name skips this occurrence.
            string className = Copyright_LorriVik_g645._g651(line.Substring(0, operatorIndex - 1));
            if (className.Length == 0)
            {
                continue; // parsing error
            }

            if (_g1454.Copyright_LorriVik_g1465(operatorName, "op_Implicit"))
            {
                string typeName = _g2102.Copyright_LorriVik_g2105(className);
                // Example: 'Foo.op_Implicit(x)' becomes '(T)(x)', where T is the type name derived
                // from Foo.
                _g1454.Copyright_LorriVik_g1485(ref line, className + "." + operatorName, "(" + typeName + ")", true, false, false);
            }
            else
            {
                // The raw text between the parentheses is kept untrimmed because its length is
                // used later to replace exactly that span.
                string arguments = _g229.Copyright_LorriVik_g230(line, openParen, BracketType.Round);
                if (arguments.Trim().Length == 0)
                {
                    continue; // parsing error
                }

                string[] argumentList = _g1454._g1489(arguments, ',', false);

                string replacement = "";
                string operatorMethod = operatorName;
                // Binary operators need exactly two arguments. The unary ones (Decrement,
                // Increment, LogicalNot, OnesComplement, UnaryNegation, UnaryPlus, True, False)
                // need exactly one. Any other count, or a name not listed, leaves replacement
                // empty and the call unchanged.
                switch (operatorMethod)
                {
                    case "op_Addition":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " + " + argumentList[1].Trim();
                        break;
                    case "op_BitwiseAnd":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " & " + argumentList[1].Trim();
                        break;
                    case "op_BitwiseOr":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " | " + argumentList[1].Trim();
                        break;
                    case "op_Decrement":
                        if (argumentList.Length != 1)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + "--";
                        break;
                    case "op_Division":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " / " + argumentList[1].Trim();
                        break;
                    case "op_Equality":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " == " + argumentList[1].Trim();
                        break;
                    case "op_ExclusiveOr":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " ^ " + argumentList[1].Trim();
                        break;
                    case "op_False":
                        if (argumentList.Length != 1)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " == false";
                        break;
                    case "op_GreaterThan":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " > " + argumentList[1].Trim();
                        break;
                    case "op_GreaterThanOrEqual":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " >= " + argumentList[1].Trim();
                        break;
                    case "op_Increment":
                        if (argumentList.Length != 1)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + "++";
                        break;
                    case "op_Inequality":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " != " + argumentList[1].Trim();
                        break;
                    case "op_LessThan":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " < " + argumentList[1].Trim();
                        break;
                    case "op_LessThanOrEqual":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " <= " + argumentList[1].Trim();
                        break;
                    case "op_LogicalNot":
                        if (argumentList.Length != 1)
                        {
                            break;
                        }
                        replacement = " ! " + argumentList[0].Trim();
                        break;
                    case "op_Modulus":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " % " + argumentList[1].Trim();
                        break;
                    case "op_Multiply":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " * " + argumentList[1].Trim();
                        break;
                    case "op_OnesComplement":
                        if (argumentList.Length != 1)
                        {
                            break;
                        }
                        replacement = "~" + argumentList[0].Trim();
                        break;
                    case "op_Subtraction":
                        if (argumentList.Length != 2)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " - " + argumentList[1].Trim();
                        break;
                    case "op_True":
                        if (argumentList.Length != 1)
                        {
                            break;
                        }
                        replacement = argumentList[0].Trim() + " == true";
                        break;
                    case "op_UnaryNegation":
                        if (argumentList.Length != 1)
                        {
                            break;
                        }
                        replacement = "-" + argumentList[0].Trim();
                        break;
                    case "op_UnaryPlus":
                        if (argumentList.Length == 1)
                        {
                            replacement = "+" + argumentList[0].Trim();
                        }
                        break;
                }
                // The argument span is replaced before the Class.op_Name prefix is removed,
                // because removing the prefix first would shift the text away from openParen.
                if (replacement.Length > 0)
                {
                    _g1454._g1484(ref line, openParen + 1, arguments.Length, replacement);
                    _g1454.Copyright_LorriVik_g1485(ref line, className + "." + operatorName, "", false, false, false);
                }
            }
        }
    }

    /// <summary>
    /// Prepares a With statement. withExpression always gets the subject text after the With
    /// keyword. withVariable and declaration are filled only when the subject ends in ')', an End
    /// With is found, and the block does not hold exactly one code line. withVariable then gets the
    /// name from _g1567 unless the subject is an indexer or method call. declaration gets the
    /// resolved type name, type arguments and array suffix.
    /// </summary>
    public static void _g1761(ref string line, List<string> lines, int lineIndex, StringBuilder output, out string withExpression, out string withVariable, out string declaration)
    {
        withVariable = "";
        declaration = "";
        // Assumes the trimmed line begins with the With keyword; that many characters are cut off
        // without a check.
        withExpression = line.Trim().Substring(Keywords.With.Length).Trim();

        // A subject that _g1082 accepts loses its first and last characters. The line is rebuilt
        // from its prefix and the bare subject so both stay in step.
        if (_g1036._g1082(withExpression))
        {
            withExpression = withExpression.Substring(1, withExpression.Length - 2).Trim();
            line = _g1454._g1461(line) + "With " + withExpression;
        }

        if (!_g1444._g1447(withExpression, ')'))
        {
            int memberIndex = _g1454._g1491(withExpression, Keywords.New, 0, false, true);
            if (memberIndex > -1 && !_g229._g237(withExpression, memberIndex, BracketType.Round))
            {
                // A subject that contains New but no call parentheses gets "()" appended to
                // both the subject and the line. This keeps them in step for the checks that
                // follow.
                withExpression = withExpression + "()";
                line = line + "()";
            }
        }

        int endIndex;
        // All further work needs a subject ending in ')' and an End With located from this line,
        // whose index bounds the body. 'With obj' therefore returns with empty outputs.
        if (_g1444._g1447(withExpression, ')') && _g1936._g1957(lines, "End With", Scope.Local, lineIndex, true, false, out endIndex, ""))
        {
            // Blank lines and lines starting with '//' are not counted, so a block with no code
            // lines still goes on to get a variable.
            int statementCount = 0;

            // Limit the search to the With block.
            for (int index = lineIndex + 1; index < endIndex; index++)
            {
                string statement = lines[index].Trim();
                if (statement.Length > 0 && !_g1444._g1448(statement, "//")) // not code that is commented out
                {
                    statementCount++;
                }
            }
            if (statementCount == 1) // A With block with just one statement is unnecessary.
            {
                return;
            }

            string typeName = "";
            string typeArguments = "";
            string arraySuffix = "";

            bool isMethodOrIndexer = false;

            // Check for indexers.
            if (_g1444._g1447(withExpression, ')'))
            {
                // An indexer is recognised when the text before the final bracket pair ends with
                // '.Item', as in 'list.Item(3)'.
                int openParen = _g229.Copyright_LorriVik_g235(withExpression, withExpression.Length - 1, BracketType.Round); // get matching open parenthesis
                if (openParen > -1 && _g1444._g1449(withExpression.Substring(0, openParen).TrimEnd(), ".Item"))
                {
                    isMethodOrIndexer = true;
                }
            }

            // A non-empty result from _g2478 for the subject also marks it as a method or indexer,
            // so only other subjects go on to type resolution.
            if (!isMethodOrIndexer && _g2478.Copyright_LorriVik_g1010(withExpression).Length > 0)
            {
                isMethodOrIndexer = true;
            }

            if (!isMethodOrIndexer && _g1101._g149(withExpression, true, out typeName, out typeArguments, out arraySuffix))
            {
                declaration = typeName + typeArguments + arraySuffix;
            }
            // typeName can only be filled when isMethodOrIndexer is false, so this test comes down
            // to that flag. 'With New Bar', which became 'New Bar()', gets a variable; 'With
            // list.Item(3)' does not.
            if (typeName.Length > 0 || !isMethodOrIndexer)
            {
                withVariable = Copyright_LorriVik_g1540._g1567;
                if (typeName.Length > 0)
                {
                    // The variable is registered through _g2478._g2509 only when its type is
                    // known; arraySuffix decides the one flag that depends on the value.
                    _g2478._g2509(withVariable, "", false, "", typeName, typeArguments, arraySuffix, false, false, (arraySuffix.Length > 0), false, false, false, false, false, false, false);
                }
            }
        }
    }

    /// <summary>
    /// Converts a Select Case line. Selectors of string or numeric type keep VB form for later
    /// handling. Other selectors become a switch. A SelectInfo entry is always pushed for the matching
    /// End Select.
    /// </summary>
    public static void _g1762(ref string line, List<string> lines, int lineIndex, string context, Stack<string> scopeStack, ref bool resetFlag, ref bool isSwitch, Stack<SelectInfo> selectBlocks, ref bool hasSelect, out bool isStringOrNumeric)
    {
        isStringOrNumeric = false; // Not a String or integer type.
        // The Case keyword is added when the line lacks it, so that later matching sees one
        // form.
        if (!_g1454._g1466(line.TrimStart(), Keywords.Select + " " + Keywords.Case, false, false))
        {
            _g1454.Copyright_LorriVik_g1485(ref line, Keywords.Select, Keywords.Select + " " + Keywords.Case, false, false, false);
        }

        string selector;
        bool isShortIntegerType;
        // _g1851._g1857 supplies the selector text and both type flags, which decide everything
        // below.
        _g1851._g1857(line, lines, lineIndex, context, out selector, out isStringOrNumeric, out isShortIntegerType);

        SelectInfo selectBlock = new SelectInfo();
        selectBlock._g1844 = isStringOrNumeric;
        selectBlock.Copyright_LorriVik_g1845 = isShortIntegerType;

        int nextIndex = _g1036._g1069(lines, lineIndex + 1);
        // The flag is set when the first code line after the Select starts with End Select.
        if (nextIndex > -1 && _g1454._g1466(lines[nextIndex].Trim(), Keywords.EndSelect, false, false))
        {
            selectBlock.Copyright_LorriVik_g1850 = true;
        }

        selectBlocks.Push(selectBlock);

        // resetFlag and hasSelect are set the same way whichever branch follows.
        resetFlag = false;
        hasSelect = true;

        if (isStringOrNumeric)
        {
            // The selector passes through _g1323._g1361 with the innermost scope only when a scope
            // is open.
            if (scopeStack.Count > 0)
            {
                _g1323._g1361(ref selector, scopeStack.Peek());
            }
            string indent = _g1454._g1461(line);

            // If Switch has a method invocation like Switch Selector() insert a variable before the Switch.
            bool needsVariable;
            // A selector ending in '()' always gets a variable; otherwise _g2478._g997 decides.
            // Example: for 'Select Case GetKind()' the line 'Dim <name> = GetKind()', with the
            // Select's prefix and the _g1567 name, is inserted right after the Select, and _g1846
            // keeps that name.
            if (!_g1444._g1449(selector, "()"))
            {
                needsVariable = _g2478._g997(selector);
            }
            else
            {
                needsVariable = true; // It may be a property.
            }

            if (needsVariable)
            {
                string variableName = Copyright_LorriVik_g1540._g1567;
                string declarationLine = indent + "Dim " + variableName + " = " + selector;
                // The insert happens before endIndex is computed below, so that search already
                // counts the new line and the reindent loop covers it.
                lines.Insert(lineIndex + 1, declarationLine);
                selectBlock._g1846 = variableName;
            }
            else
            {
                selectBlock._g1846 = selector;
            }
            selectBlock._g1842 = _g1454._g1461(line);
            int endIndex = _g1936.Copyright_LorriVik_g1950(lines, lineIndex);

            int caseIndex;
            // The search for the first 'Case ' starts on the line after the Select.
            if (endIndex > -1 && _g1936._g1957(lines, "Case ", Scope.Local, lineIndex + 1, false, true, out caseIndex, ""))
            {
                string caseIndent = _g1454._g1461(lines[caseIndex]);
                // When the first Case is indented more than the Select, every line after the
                // Select up to endIndex goes through _g1519 with the Case prefix and the Select
                // prefix, for example an 8-space Case under a 4-space Select.
                if (caseIndent.Length > indent.Length)
                {
                    for (int index = lineIndex + 1; index < endIndex; index++)
                    {
                        string blockLine = lines[index];
                        _g1454._g1519(ref blockLine, caseIndent, indent);
                        lines[index] = blockLine;
                    }
                }
            }
        }
        else
        {
            // Parentheses are added only when _g1082 does not already accept the selector, so a
            // selector like '(x)' is not wrapped twice.
            if (_g1036._g1082(selector))
            {
                line = _g1454._g1461(line) + "switch " + selector;
            }
            else
            {
                line = _g1454._g1461(line) + "switch (" + selector + ")";
            }
            string typeName;
            string typeArguments;
            string arraySuffix;
            // The three checks are tried in order and only one applies. _g1125 on name and
            // arguments fills _g1847. Otherwise, for a generic name accepted by _g1119, the text
            // inside its angle brackets is tested with _g139 and sets _g1848 and _g1849. Otherwise
            // the plain name tested with _g139 sets _g1848 alone.
            if (_g1101._g149(selector, true, out typeName, out typeArguments, out arraySuffix))
            {
                if (_g1101.Copyright_LorriVik_g1125(typeName, typeArguments))
                {
                    selectBlock._g1847 = typeName + typeArguments;
                }
                else if (typeArguments.Length > 0 && _g1101._g1119(typeName))
                {
                    string typeArgument = _g229.Copyright_LorriVik_g230(typeArguments, 0, BracketType.Angle).Trim();
                    if (_g2102._g139(typeArgument))
                    {
                        selectBlock._g1848 = typeArgument;
                        selectBlock._g1849 = true;
                    }
                }
                else if (_g2102._g139(typeName))
                {
                    selectBlock._g1848 = typeName;
                }
            }
            isSwitch = true;
        }
    }

    /// <summary>
    /// Returns expression converted to typeName, with isCast telling the caller whether text was
    /// added. No conversion happens for C# 'var', for Object, or when casting is suppressed, and
    /// those are the only cases where isCast stays false. String targets use
    /// System.Convert.ToString, or a (string[]) cast when the type name ends in ']'.
    /// </summary>
    public static string _g1763(string expression, string typeName, PrimitiveType typeKind, out bool isCast)
    {
        isCast = false;
        
        if (App._g42 == SourceLanguage.CSharpCode && typeName == "var")
        {
            return expression; // Implicitly typed local variable
        }
        
        if (typeKind == PrimitiveType.Object)
        {
            return expression; // no need to cast Object
        }

        if (Options.ConversionOptions.SuppressCasting)
        {
            return expression;
        }

        isCast = true;
        if (typeKind == PrimitiveType.String)
        {
            if (_g1444._g1447(typeName, ']'))
            {
                if (_g1036._g1084(expression))
                {
                    return "(string[])(" + expression + ")";
                }
                return "(string[])" + expression;
            }
            return "System.Convert.ToString(" + expression + ")";
        }

        // A conversion from _g1323._g1357 is used only for type names not ending in ']' or ')'.
        // Other names fall through to a plain cast: 'Foo[]' with an expression 'a + b' that _g1084
        // accepts gives '(Foo[])(a + b)', and with 'x', which it does not accept, '(Foo[])x'.
        string conversion;
        if (!_g1444._g1447(typeName, ']') && !_g1444._g1447(typeName, ')'))
        {
            conversion = _g1323._g1357(typeKind);
        }
        else
        {
            conversion = "";
        }
        if (conversion.Length > 0)
        {
            return conversion + "(" + expression + ")";
        }
        if (_g1036._g1084(expression))
        {
            return "(" + typeName + ")(" + expression + ")";
        }
        return "(" + typeName + ")" + expression;
    }

    /// <summary>
    /// Replaces the text from start to end inclusive with a cast of expression to typeName. A
    /// '(...)' array part on the type is split off with _g1086 and put back after the base name.
    /// The result gets outer parentheses unless the expression ends the line or is followed by ',',
    /// ')', ']', '=' or '!'. Example: in C#, expression 's' that _g975 types as String, with a type
    /// 'Color' accepted by _g139 and followed by ';', gives '((Color)System.Convert.ToInt32(s))'.
    /// </summary>
    private static void _m17(ref string line, string typeName, string expression, int start, int end)
    {
        _g1716(ref typeName);

        string baseType, arrayPart;
        int parenIndex;
        if (typeName.IndexOf('(') > -1)
        {
            parenIndex = typeName.IndexOf('(');
            baseType = typeName.Substring(0, parenIndex).Trim();
            arrayPart = _g1036._g1086(typeName.Substring(parenIndex));
        }
        else
        {
            baseType = typeName;
            arrayPart = "";
        }

        // From here typeName is the base name only; the array part lives on in arrayPart for the
        // cast text and for the check further down.
        typeName = baseType; // remove array part

        bool needsOuterParens = true;
        bool wrapExpression = false;

        bool atEnd;
        char nextChar;
        // end is the last character of the replaced span (the replacement length is end - start +
        // 1), so end == line.Length - 1 means the expression ends the line.
        if (end == line.Length - 1)
        {
            needsOuterParens = false;
            atEnd = true;
        }
        else
        {
            atEnd = false;
            nextChar = '\0';
            nextChar = _g1454._g1506(line, end + 1);
            if (nextChar == ',' || nextChar == ')' || nextChar == ']' || nextChar == '=' || nextChar == '!')
            {
                needsOuterParens = false;
            }
        }

        if (_g1454._g1466(expression, Keywords.AddressOf + " ", false, false))
        {
            // The AddressOf keyword and its following space are dropped from the front of the
            // expression before the cast.
            expression = expression.Substring(Keywords.AddressOf.Length + 1);
        }
        bool convertToInt = false;
        // An expression accepted by _g1084 is always parenthesized after the cast. In C# with a
        // type accepted by _g139, it also gets Convert.ToInt32 when _g975 resolves it to String.
        if (_g1036._g1084(expression))
        {
            if (App._g42 == SourceLanguage.CSharpCode && _g2102._g139(typeName))
            {
                string expressionType = _g1101.Copyright_LorriVik_g975(expression, true);
                if (expressionType.Length > 0)
                {
                    convertToInt = _g1101._g1141(expressionType) == PrimitiveType.String;
                }
            }

            wrapExpression = true;
        }
        else if (App._g42 == SourceLanguage.CSharpCode && _g2102._g139(typeName))
        {
            string expressionType = _g1101.Copyright_LorriVik_g975(expression, true);
            if (_g1101._g1141(expressionType) == PrimitiveType.String)
            {
                convertToInt = true;
                wrapExpression = true;
            }
            else if (_g1444._g1446(expression, '-'))
            {
                wrapExpression = true;
            }
        }

        string result = "";
        if (needsOuterParens)
        {
            result = "(";
        }

        int nextParen;
        string genericBase;
        int angleIndex, genericArgumentCount, closeAngle;

        result = result + "(" + baseType + arrayPart + ")";

        if (convertToInt)
        {
            result += "System.Convert.ToInt32";
        }

        if (wrapExpression)
        {
            result = result + "(" + expression + ")";
        }
        else
        {
            result += expression;
        }

        if (needsOuterParens)
        {
            result += ")";
        }

        // Before the span is replaced, a '(' found after the expression may be edited by
        // _g1323._g1362. This needs more than spaces and ')' between the two, and either a base
        // type accepted by _g2102 with its generic argument count or an array part. Doing this
        // edit first, past end, keeps start and end valid for the final replacement.
        if (!atEnd)
        {
            nextParen = _g1454.Copyright_LorriVik_g1490(line, '(', end + 1);
            if (nextParen > -1)
            {
                if (!StringTools.ConsistsOf(line.Substring(end, nextParen - end), " )"))
                {
                    // The generic argument count comes from the text from '<' onward; with no
                    // matching close bracket it is taken as 0. The name before '<' is the base
                    // that gets checked.
                    angleIndex = typeName.IndexOf('<');
                    if (angleIndex > -1)
                    {
                        genericBase = typeName.Substring(0, angleIndex).TrimEnd();
                        closeAngle = _g229._g246(typeName, angleIndex);
                        if (closeAngle > -1)
                        {
                            genericArgumentCount = _g596._g606(typeName.Substring(angleIndex));
                        }
                        else
                        {
                            genericArgumentCount = 0;
                        }
                    }
                    else
                    {
                        genericArgumentCount = 0;
                        genericBase = typeName;
                    }

                    if (_g2102.Copyright_LorriVik_g125(genericBase, genericArgumentCount) || arrayPart.Length > 0)
                    {
                        _g1323._g1362(ref line, nextParen, 1);
                    }
                }
            }
        }

        _g1454._g1484(ref line, start, end - start + 1, result);
    }

    /// <summary>
    /// For each keyword in _m18 followed directly by '(', this removes the As clause that
    /// follows the closing parenthesis. The removal runs from the clause keyword through the end of
    /// its type, and trailing spaces are trimmed.
    /// </summary>
    public static void _g1764(ref string line)
    {
        // A line with no '(' cannot hold a keyword directly followed by one.
        if (line.IndexOf('(') == -1)
        {
            return;
        }

        int keywordIndex;
        int openParen;
        int closeParen;
        int clauseIndex;
        string clauseType;
        int typeStart, typeEnd;

        foreach (string keyword in _m18)
        {
            keywordIndex = -1;
            // Each keyword search restarts one past the last hit; removing an As clause only
            // changes text after the keyword, so later hits are still found.
            while ((keywordIndex = _g1454._g1491(line, keyword, keywordIndex + 1, false, false)) > -1)
            {
                if (App._g21)
                {
                    return;
                }
                if (_g1454._g1506(line, keywordIndex + keyword.Length) == '(')
                {
                    openParen = line.IndexOf('(', keywordIndex);
                    closeParen = _g229._g234(line, openParen, BracketType.Round);
                    // The As clause must follow the matched ')' with only spaces between, and the
                    // ')' must not be the line's last character.
                    if (closeParen > -1 && closeParen < line.Length - 1 && _g1454._g1466(line.Substring(closeParen + 1).TrimStart(), Keywords.As + " ", false, false))
                    {
                        clauseIndex = _g1454.Copyright_LorriVik_g1490(line, Keywords.As, closeParen, false, false);
                        clauseType = _g1036._g1077(line, clauseIndex + Keywords.As.Length, OperatorPrecedence.None);
                        typeStart = _g1444._g1451(line, clauseType, clauseIndex + Keywords.As.Length);
                        // Example: in 'Function(x) As Integer', clauseIndex is at 'As' and
                        // clauseType is 'Integer'. The Remove covers 'As Integer', and trimming
                        // drops the space left before it, giving 'Function(x)'.
                        typeEnd = typeStart + clauseType.Length - 1;
                        line = line.Remove(clauseIndex, 1 + typeEnd - clauseIndex).TrimEnd();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns a keyword from _m18 and its parameter list into the arrow form '(parameters) =&gt; ',
    /// covering the span from the keyword to its ')'. An Iterator modifier is removed first, and
    /// typed parameters are rewritten by _g2102._g2103. For the Function keyword, an '=' right
    /// after the first body expression becomes '=='. Example: 'Function(x) x = 5' becomes '(x)
    /// =&gt; x = 5', and with 'x' as the first body expression, '(x) =&gt; x == 5'.
    /// </summary>
    public static void Copyright_LorriVik_g1765(ref string line, List<string> lines, int lineIndex, _g2133 conversionKind)
    {
        if (line.IndexOf('(') == -1)
        {
            return; // optimization
        }

        int keywordIndex, openParen, closeParen;
        bool hasModifier;
        int modifierIndex;
        string parameters;
        string[] parameterList;
        bool firstFlag, secondFlag;
        int arrowIndex, bodyStart;
        string body;
        int bodyEnd, equalsIndex;

        foreach (string keyword in _m18)
        {
            keywordIndex = -1;
            while ((keywordIndex = _g1454._g1491(line, keyword, keywordIndex + 1, false, false)) > -1)
            {
                if (App._g21)
                {
                    return;
                }
                if (_g1454._g1506(line, keywordIndex + keyword.Length) == '(')
                {
                    openParen = line.IndexOf('(', keywordIndex);
                    closeParen = _g229._g234(line, openParen, BracketType.Round);
                    if (closeParen > -1)
                    {
                        // The text before '(' is tested against 'Iterator Function' whatever the
                        // current keyword is.
                        hasModifier = _g1454._g1467(line.Substring(0, openParen).TrimEnd(), Keywords.Iterator + " " + Keywords.Function, false, false);
                        // The Iterator modifier is removed, and every saved index past it is moved
                        // back by its length. Without this, the replacement below would cut the
                        // wrong span.
                        if (hasModifier)
                        {
                            modifierIndex = _g1454.Copyright_LorriVik_g1495(line, Keywords.Iterator, openParen, false, false);
                            // Only the Iterator word is removed, not the space after it.
                            line = line.Remove(modifierIndex, Keywords.Iterator.Length);
                            keywordIndex -= Keywords.Iterator.Length;
                            openParen -= Keywords.Iterator.Length;
                            closeParen -= Keywords.Iterator.Length;
                        }

                        // Parameters are read after the removal, so the shifted openParen is the
                        // one used.
                        parameters = _g229.Copyright_LorriVik_g230(line, openParen, BracketType.Round).Trim();
                        parameterList = _g1454._g1489(parameters, ',', false);
                        // Only a first parameter containing a space sends the whole list to
                        // _g2102._g2103, together with lines and lineIndex; a list like 'x, y' is
                        // kept as it is.
                        if (parameterList[0].Contains(" "))
                        {
                            parameters = _g2102._g2103(parameters, out firstFlag, out secondFlag, true, true, false, lines, lineIndex);
                        }

                        // The keyword, its parentheses and everything between are replaced in one
                        // step. keywordIndex then points at the '(' of the new text, which is
                        // where the '=>' search below begins.
                        _g1454._g1484(ref line, keywordIndex, 1 + closeParen - keywordIndex, "(" + parameters + ") => ");
                        _g1454._g1493(ref line);

                        if (keyword == Keywords.Function)
                        {
                            arrowIndex = _g1444._g1451(line, "=>", keywordIndex);
                            bodyStart = arrowIndex + "=>".Length;
                            body = Copyright_LorriVik_g645._g654(line.Substring(bodyStart));
                            if (body.Length > 0)
                            {
                                bodyEnd = _g1444._g1451(line, body, bodyStart) + body.Length;
                                // For the Function keyword, a single '=' right after the first body
                                // expression is a comparison, so it becomes ==.
                                if (_g1454._g1506(line, bodyEnd) == '=')
                                {
                                    equalsIndex = line.IndexOf('=', bodyEnd);
                                    _g1454._g1484(ref line, equalsIndex, 1, "==");
                                }
                            }
                        }
                    }
                }
            }
        }
    }
};
