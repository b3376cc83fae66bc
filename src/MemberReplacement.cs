/// <summary>
/// Replaces a member name that directly follows a given qualifier and a dot in code text; with an
/// empty qualifier, it replaces the member everywhere through _g1454._g1486. The constructor splits
/// a qualifier that ends in a parenthesized argument list into its name and a flag. Apply uses both
/// to find each qualifier occurrence, skip an argument list, and check for ".oldMember" right after
/// it.
/// </summary>
internal class MemberReplacement
{
    public MemberReplacement(string qualifier, string oldMember, string newMember)
    {
        _qualifier = qualifier;
        _oldMember = oldMember;
        _newMember = newMember;

        // For an empty qualifier, _qualifierName stays null; this is fine because Apply returns
        // before using it in that case.
        if (_qualifier.Length > 0)
        {
            if (_g1444._g1447(_qualifier, ')'))
            {
                // Looks for the '(' that matches the final ')'. For example, "Foo(1)" gives p = 3,
                // so the name is "Foo" and arguments are expected. With no match, the whole
                // qualifier is used as the name.
                int p = _g229.Copyright_LorriVik_g235(_qualifier, _qualifier.Length - 1, BracketType.Round);

                if (p > -1)
                {
                    _qualifierName = _qualifier.Substring(0, p).TrimEnd();
                    _qualifierHasArguments = true;
                }
                else
                {
                    _qualifierName = _qualifier;
                    _qualifierHasArguments = false;
                }
            }
            else
            {
                _qualifierName = _qualifier;
                _qualifierHasArguments = false;
            }
        }
    }

    private string _qualifier;
    private bool _qualifierHasArguments;
    private string _qualifierName;
    private string _oldMember;
    private string _newMember;

    public void Apply(ref string code)
    {
        if (_qualifier.Length == 0)
        {
            _g1454._g1486(ref code, _oldMember, _newMember, true, false, true);
            return;
        }

        int cStartPos = -1;

        // Each search restarts one character past the previous hit, on code that may already
        // contain earlier replacements.
        while ((cStartPos = _g1454._g1491(code, _qualifierName, cStartPos + 1, false, true)) > -1)
        {
            int cEndPos1 = cStartPos + _qualifierName.Length;
            // A qualifier at the very end of the code ends the whole scan, because nothing can
            // follow it.
            if (cEndPos1 == code.Length)
                return;

            int cStartPos2;
            if (_qualifierHasArguments)
            {
                // When the qualifier expects arguments and the next character is not '(', the
                // scan moves on to the next occurrence.
                if (_g1454._g1506(code, cEndPos1) != '(')
                    continue;
                // Any argument list is accepted here, not only the one written in the qualifier. A
                // missing closing parenthesis ends the whole scan.
                int cOpenParenPosition = code.IndexOf('(', cEndPos1);
                int cCloseParenPosition = _g229._g234(code, cOpenParenPosition, BracketType.Round);
                if (cCloseParenPosition == -1)
                    return;

                cStartPos2 = cCloseParenPosition + 1;
            }
            else
                cStartPos2 = cEndPos1;

            if (cStartPos2 == code.Length)
                return;

            int cStartPositionAfterDot1;
            if (code[cStartPos2] == '.')
                cStartPositionAfterDot1 = cStartPos2 + 1;
            else
                cStartPositionAfterDot1 = -1;

            // Example: with qualifier "Foo(1)", old member "Bar" and code "Foo(2).Bar", the close
            // parenthesis is at 5 and the dot at 6, so the text starting at 7 is replaced by the
            // new member.
            if (cStartPositionAfterDot1 > -1 && _g1454._g1466(code.Substring(cStartPositionAfterDot1), _oldMember, false, true))
                _g1454._g1484(ref code, cStartPositionAfterDot1, _oldMember.Length, _newMember);
        }
    }
}
