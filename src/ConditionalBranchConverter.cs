/// <summary>
/// Rewrites the value arguments of a conditional expression held in one line of code. Each value is
/// passed through DeclaredTypeFixer.Fix, and any changed text is spliced back into the line. The
/// method returns true only when something was rewritten. Lines that _g1036._g1042 accepts take a
/// position-based path. Other lines matched against "If(", "IIf(" or the fully qualified IIf form
/// are handled by finding their parenthesized argument list and splitting it on commas; an
/// unmatched parenthesis, an empty list or an argument count other than two or three leaves the
/// line unchanged and returns false.
/// </summary>
internal static class ConditionalBranchConverter
{
    public static bool ConvertBranches(DeclaredTypeFixer converter, ref string line, string context)
    {
        int cByTo, cCommaPosition;
        string cFalse, cTrue;
        if (!_g1036._g1042(line, out cCommaPosition, out cFalse, out cByTo, out cTrue))
        {
            // The fully qualified IIf form is tested only when the line is longer than that
            // prefix.
            if (_g1444._g1448(line, "If(") || _g1444._g1448(line, "IIf(") || (line.Length > "Microsoft.VisualBasic.Interaction.IIf(".Length && _g1444._g1448(line, "Microsoft.VisualBasic.Interaction.IIf(")))
            {
                int cOpenParenPosition = line.IndexOf('(');
                // _g229._g234 gives the index of the parenthesis that closes the first '(', or -1
                // when none matches; with -1, nothing is rewritten.
                int cCloseParenPosition = _g229._g234(line, cOpenParenPosition, BracketType.Round);
                if (cCloseParenPosition > -1)
                {
                    string cConditionVals = _g229.Copyright_LorriVik_g230(line, cOpenParenPosition, cCloseParenPosition).Trim();
                    if (cConditionVals.Length > 0)
                    {
                        // The number of comma-separated arguments picks the two-argument or the
                        // three-argument branch below.
                        string[] cArgs = _g1454._g1489(cConditionVals, ',', false);
                        if (cArgs.Length == 2)
                        {
                            cFalse = cArgs[0].Trim();
                            cTrue = cArgs[1].Trim();

                            bool cFalseChanged = false;
                            // Values for which _g1036._g1061 holds are never passed to Fix, and
                            // each change flag is set only when Fix reports a change.
                            if (!_g1036._g1061(cFalse))
                            {
                                if (converter.Fix(ref cFalse, context, false))
                                    cFalseChanged = true;
                            }

                            bool cTrueChanged = false;
                            if (!_g1036._g1061(cTrue))
                            {
                                if (converter.Fix(ref cTrue, context, false))
                                    cTrueChanged = true;
                            }

                            if (cFalseChanged || cTrueChanged)
                            {
                                // Only the text between the parentheses is replaced. For example,
                                // in "If(a, b)" the open parenthesis is at 2 and the close at 7,
                                // so the span starting at 3 with length 4 ("a, b") is replaced.
                                // The arguments are rejoined with ", " whatever their original
                                // spacing.
                                _g1454._g1484(ref line, cOpenParenPosition + 1, cCloseParenPosition - cOpenParenPosition - 1, cFalse + ", " + cTrue);
                                return true;
                            }
                        }
                        else if (cArgs.Length == 3)
                        {
                            // The condition is never passed to Fix; it is only rejoined in front
                            // of the two values.
                            string cCondition = cArgs[0].Trim();
                            cFalse = cArgs[1].Trim();
                            cTrue = cArgs[2].Trim();

                            bool cFalseChanged = false;
                            if (!_g1036._g1061(cFalse))
                            {
                                if (converter.Fix(ref cFalse, context, false))
                                    cFalseChanged = true;
                            }

                            bool cTrueChanged = false;
                            if (!_g1036._g1061(cTrue))
                            {
                                if (converter.Fix(ref cTrue, context, false))
                                    cTrueChanged = true;
                            }

                            // When converter._g1277 is set and _g1101._g1147 reports two different
                            // types, neither of them Object, only the first value gets an object
                            // cast, as the comment below notes.
                            if (converter._g1277)
                            {
                                // this handles compile errors resulting from things like IIf(condition, 5, "a")
                                PrimitiveType cFalseType = _g1101._g1147(cFalse);
                                PrimitiveType cTrueType = _g1101._g1147(cTrue);
                                if ((cFalseType != cTrueType) && (cFalseType != PrimitiveType.Object) && (cTrueType != PrimitiveType.Object))
                                {
                                    // When _g1036._g1084 holds, the value is wrapped in
                                    // parentheses so that the cast applies to the whole value.
                                    if (_g1036._g1084(cFalse))
                                        cFalse = "(object)(" + cFalse + ")"; // "the 'object|dynamic' cast is required for both cast expressions to have the same type"
                                    else
                                        cFalse = "(object)" + cFalse;
                                    cFalseChanged = true;
                                }
                            }

                            if (cFalseChanged || cTrueChanged)
                            {
                                _g1454._g1484(ref line, cOpenParenPosition + 1, cCloseParenPosition - cOpenParenPosition - 1, cCondition + ", " + cFalse + ", " + cTrue);
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        bool cTrueChanged2 = false;
        if (!_g1036._g1061(cTrue))
        {
            // The length before Fix is kept because the splice at cByTo must replace the original
            // text, whose length may differ from the fixed text.
            int cTrueLength = cTrue.Length;
            if (converter.Fix(ref cTrue, context, false))
            {
                cTrueChanged2 = true;
                _g1454._g1484(ref line, cByTo, cTrueLength, cTrue);
            }
        }

        bool cFalseChanged2 = false;
        int cFalseLength;
        // The false value is handled the same way at cCommaPosition. Both positions come from
        // _g1036._g1042 on the line before either splice, and the true value is spliced first.
        if (!_g1036._g1061(cFalse))
        {
            cFalseLength = cFalse.Length;
            if (converter.Fix(ref cFalse, context, false))
            {
                cFalseChanged2 = true;
                _g1454._g1484(ref line, cCommaPosition, cFalseLength, cFalse);
            }
        }

        if (cFalseChanged2 || cTrueChanged2)
            return true;
        return false;
    }
}
