/// <summary>
/// Classifies characters for identifier scanning and detects whether a position in a text comes
/// right after a member-access operator. IsIdentifierStart and IsIdentifierChar both build on
/// IsLetterChar, which counts '$' and every character above 127 as a letter. The IsMemberAccess
/// overloads look only at the one or two characters before the position. They always accept '.',
/// and accept '::' or '-&gt;' only while App.CheckScopeOperators is set; the out overload also
/// reports where the operator begins.
/// </summary>
public static class CharHelper
{
    private static readonly char[] SpecialChars;

    [System.Diagnostics.DebuggerStepThrough]
    internal static bool IsIdentifierStart(char c)
    {
        if (IsLetterChar(c))
        {
            return true;
        }
        // '@' may open an identifier but IsIdentifierChar rejects it, so in "a@b" the identifier
        // ends before '@'.
        return c == '_' || c == '@';
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static bool IsIdentifierChar(char c)
    {
        if (IsLetterChar(c) || char.IsDigit(c))
        {
            return true;
        }
        return c == '_';
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static bool IsLetterChar(char c)
    {
        if (c == '$')
        {
            return true;
        }
        // Any non-ASCII character passes without consulting char.IsLetter, so symbols and spaces
        // above 127 count as letters too.
        if (c > 127)
        {
            return true;
        }
        return char.IsLetter(c);
    }

    [System.Diagnostics.DebuggerStepThrough]
    public static bool IsMemberAccess(string text, int position)
    {
        // position is the index just after the operator, e.g. "a.b" with position 2 sees '.' at
        // index 1; position must not exceed text.Length.
        if (position > 0)
        {
            if (text[position - 1] == '.')
            {
                return true;
            }
            // position > 1 keeps text[position - 2] in range for the two-character operators.
            if (position > 1 && App.CheckScopeOperators)
            {
                if (text[position - 2] == ':' && text[position - 1] == ':')
                {
                    return true;
                }
                if (text[position - 2] == '-' && text[position - 1] == '>')
                {
                    return true;
                }
            }
        }
        return false;
    }

    [System.Diagnostics.DebuggerStepThrough]
    public static bool IsMemberAccess(string text, int position, out int operatorStart)
    {
        if (position > 0)
        {
            if (text[position - 1] == '.')
            {
                operatorStart = position - 1;
                return true;
            }
            if (position > 1 && App.CheckScopeOperators)
            {
                if (text[position - 2] == ':' && text[position - 1] == ':')
                {
                    // operatorStart points at the operator's first character, e.g. "p->x" with
                    // position 3 gives 1.
                    operatorStart = position - 2;
                    return true;
                }
                if (text[position - 2] == '-' && text[position - 1] == '>')
                {
                    operatorStart = position - 2;
                    return true;
                }
            }
        }
        operatorStart = -1;
        return false;
    }
}
