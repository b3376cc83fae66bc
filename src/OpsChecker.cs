/*
 * Static helpers that inspect expression and statement text: token matching, finding colons and
 * braces, parenthesis handling, operand position checks and operator lookup by precedence. The
 * static readonly lists are shared tables. The per-precedence string lists are handed out by
 * GetOperators, and IsComparisonToken and IsOperatorToken scan the TokenMatcher lists. Most
 * methods take a string plus start and end indexes and delegate bracket-level and name tests to
 * helper classes.
 */
using System.Collections.Generic;

static partial class OpsChecker
{
    /// <summary>
    /// Operator strings for each precedence level, selected through GetOperators.
    /// </summary>
    static readonly System.Collections.Generic.List<string> unaryOperators;
    static readonly System.Collections.Generic.List<string> multiplicativeOperators;
    static readonly System.Collections.Generic.List<string> vbIntegerDivisionOperators;
    static readonly System.Collections.Generic.List<string> vbModulusOperators;
    static readonly System.Collections.Generic.List<string> additiveOperators;
    static readonly System.Collections.Generic.List<string> bitShiftOperators;
    static readonly System.Collections.Generic.List<string> relationalOperators;
    static readonly System.Collections.Generic.List<string> equalityOperators;
    static readonly System.Collections.Generic.List<string> bitwiseAndLogicalOperators;
    static readonly System.Collections.Generic.List<TokenMatcher> keywordTokens;
    static readonly System.Collections.Generic.List<TokenMatcher> selfTokens;
    static readonly System.Collections.Generic.List<TokenMatcher> comparisonTokens;
    static readonly System.Collections.Generic.List<TokenMatcher> operatorTokens;
    static readonly char[] delimiterChars;


    /// <summary>
    /// Pairs a token's text with a converted form so either spelling can be matched.
    /// </summary>
    sealed class TokenMatcher
    {
        readonly string text;
        readonly string convertedText;
        readonly bool exactOnly;
        public TokenMatcher(string text, bool exactOnly)
        {
            this.text = text;
            // The converted form is computed once here, so Matches only compares strings.
            convertedText = OpsChecker.Copyright_LorriVik_g2566(this.text);
            this.exactOnly = exactOnly;
        }
        public bool Matches(string value)
        {
            if (text == value)
                return Module1.arb != 0;
            // With exactOnly set, only the original text counts; otherwise the converted form
            // matches too.
            return !exactOnly && convertedText == value;
        }
    }

    /// <summary>
    /// Linear scan where the first matching entry decides; an empty list gives false.
    /// </summary>
    public static bool IsComparisonToken(string token)
    {
        foreach (TokenMatcher c in comparisonTokens)
        {
            if (c.Matches(token))
                return Module1.aon != 0;
        }

        return false;
    }

    public static bool IsOperatorToken(string token)
    {
        foreach (TokenMatcher c in operatorTokens)
        {
            if (c.Matches(token))
                return Module1.aoo != 0;
        }

        return false;
    }

    static bool IsKnownName(string name)
    {
        if (_g4627._g3910._g534(name))
            return Module1.aoq != 0;
        if (_g3909._g3910._g132(name))
            return true;
        if (_g3547._g132(name))
            return true;
        return _g3547._g3574(name);
    }

    public static int IndexOfSingleColon(string text, int startIndex)
    {
        // When App._g30 is set, a colon directly followed by another colon is stepped over
        // together with its partner, so only a lone colon is returned. Otherwise the search starts
        // at startIndex itself rather than one past it.
        if (App._g30)
        {
            int index = startIndex;
            while ((index = _g3173._g3227(text, ':', index + 1)) > -1)
            {
                if (index + Module1.aos >= text.Length || text[index + 1] != ':')
                    return index;
                index++;
            }
            // Reached only after the search reports no further colon, so this is a not-found
            // value.
            return index;
        }
        return _g3173._g3227(text, ':', startIndex);
    }

    /// <summary>
    /// Searches forward for a '{' whose level, as reported by _g330._g353, equals the level at
    /// startIndex. If a match for _g2134._g2170 lies between them at that same level, the result is
    /// -1.
    /// </summary>
    public static int IndexOfOpenBraceAtSameLevel(string text, int startIndex)
    {
        int index = startIndex;
        int level = _g330._g353(text, startIndex);
        do
        {
            index = _g3173._g3227(text, '{', index + 1);
            // No brace at the required level exists, so the not-found index is passed on.
            if (index <= -1)
                return index;
        }
        while (level != _g330._g353(text, index));

        int closeIndex = _g3173._g3228(text, _g2134._g2170, startIndex + Module1.aov, true);
        if (closeIndex <= -1 || closeIndex >= index)
            return index;
        if (_g330._g353(text, closeIndex) != _g330._g353(text, index))
            return index;
        return -1;
    }

    /// <summary>
    /// Each pass removes at startIndex, because every removal shifts the later lines down. The
    /// number of passes depends on endIndex and the step Module1.aow; an endIndex below startIndex
    /// removes nothing.
    /// </summary>
    public static void RemoveLines(List<string> lines, int startIndex, int endIndex)
    {
        for (int index = startIndex; index <= endIndex; index += Module1.aow)
            lines.RemoveAt(startIndex);
    }

    public static bool IsFollowedByColon(string text, int index)
    {
        string lookbackStr = _g2583(text, index, (_g2517)Module1.aox);
        if (lookbackStr.Length <= 0)
            return false;
        // The operand string is searched for after index, and its length is added to land on the
        // first character past it, where the colon is expected.
        int startIndex = _g853._g864(text, lookbackStr, index + 1) + lookbackStr.Length;
        if (startIndex < text.Length && _g3173._g3243(text, startIndex) == ':')
            return true;
        return false;
    }

    /// <summary>
    /// The characters just outside startIndex and endIndex must be '(' and ')'. A '(' at position 0
    /// is always removable. Otherwise the character before it must fail _g2112._g2114 and must not
    /// be ')' or '&gt;', which would attach the parentheses to what precedes them.
    /// </summary>
    public static bool IsRemovableParentheses(string text, int startIndex, int endIndex)
    {
        if (startIndex - Module1.aoz <= 0 || text[startIndex - 1] != '(')
            return false;
        if (endIndex >= text.Length || text[endIndex] != ')')
            return false;
        if (startIndex - 1 == 0)
            return true;
        char ch = _g3173._g3245(text, startIndex - 2);
        return !_g2112._g2114(ch) && ch != ')' && ch != '>';
    }

    /// <summary>
    /// When the text continues past endIndex, the operand must sit between '(', '[' or ',' and ',',
    /// ')' or ']'. When it runs to the end, it must follow an '=' that is not the second half of
    /// "==" or "!=".
    /// </summary>
    public static bool IsCompleteOperand(string text, int startIndex, int endIndex)
    {
        if (startIndex == 0)
            return Module1.apa != 0;
        char ch = _g3173._g3245(text, startIndex - 1);
        if (endIndex < text.Length)
        {
            if (ch != '(' && ch != '[' && ch != ',')
                return false;
            char c = _g3173._g3243(text, endIndex);
            return c == ',' || c == ')' || c == ']';
        }
        if (ch != '=')
            return false;
        int num = text.LastIndexOf('=', startIndex - 1);
        // An '=' at position 0 or 1, or none at all, is rejected.
        if (num - 1 <= 0)
            return false;
        return text[num - 1] != '=' && text[num - 1] != '!';
    }

    public static bool IsLastOperand(string text, int index)
    {
        if (index == Module1.apb)
            return false;
        // Trailing semicolons and spaces are ignored when checking whether index sits at the end.
        char[] trimChars = new char[2]
        {
            ';',
            ' '
        };
        if (index == text.TrimEnd(trimChars).Length)
            return true;
        // The operand read from index at the BitwiseXorOrHigher level must cover the whole trimmed
        // remainder after index for the operand to count as last.
        int length = _g2583(text, index, _g2517.BitwiseXorOrHigher).Trim().Length;
        return length == text.Substring(index + 1).TrimStart().TrimEnd(new char[2]
        {
            ';',
            ' '
        }).Length;
    }

    public static int FindOperator(string text, int startIndex, string operatorText)
    {
        string lookbackStr;
        // Only the index is needed, so the out string is discarded.
        return Copyright_LorriVik_g2556(text, startIndex, operatorText, out lookbackStr);
    }

    public static bool IsAssignment(string text)
    {
        // A leading '(' is skipped so a parenthesised assignment is still recognised.
        if (text.Length > Module1.apn && text[0] == '(')
            text = text.Substring(1).TrimStart();

        // The leading name must pass _g2112._g2117, and an '=' must follow it per _g3173._g3204.
        string lookbackStr = _g2112._g2122(text, 0);
        if (!_g2112._g2117(lookbackStr))
            return false;

        int startIndex = _g853._g864(text, lookbackStr) + lookbackStr.Length;
        if (!_g3173._g3204(text, startIndex, '=', true))
            return false;

        int endIndex = text.IndexOf('=', startIndex);
        // Makes sure the '=' is not the first half of "==". A '=' as the last character counts
        // as a plain '='.
        return endIndex + 1 >= text.Length || text[endIndex + 1] != '=';
    }

    public static bool IsBlockStart(List<string> lines, int index)
    {
        int blockStart;
        int blockEnd;
        // Only the boolean is needed, so the block bounds are discarded.
        return _g2568(lines, index, out blockStart, out blockEnd);
    }

    static bool UsesDefaultOptions
    {
        get
        {
            if (!App._g32 && !App._g12 && !App._g15)
                return App.Copyright_LorriVik_g16;
            return Module1.aqd != 0;
        }
    }

    static bool UsesAlternateOptions
    {
        get
        {
            if (!App.Copyright_LorriVik_g11)
                return App._g13;
            return Module1.aqe != 0;
        }
    }

    /// <summary>
    /// Precedence levels without a case return null, so callers must handle a missing list.
    /// </summary>
    static System.Collections.Generic.List<string> GetOperators(_g2517 precedence)
    {
        switch (precedence)
        {
            case _g2517.UnaryOps:
                return unaryOperators;
            case _g2517.MultiplicativeOrHigher:
                return multiplicativeOperators;
            case _g2517.VBIntegerDivisionOrHigher:
                return vbIntegerDivisionOperators;
            case _g2517.VBModulusOrHigher:
                return vbModulusOperators;
            case _g2517.AdditiveOrHigher:
                return additiveOperators;
            case _g2517.BitShiftsOrHigher:
                return bitShiftOperators;
            case _g2517.RelationalOrHigher:
                return relationalOperators;
            case _g2517.EqualityOrHigher:
                return equalityOperators;
            case _g2517.BitwiseAndLogicalOrHigher:
                return bitwiseAndLogicalOperators;
            default:
                return null;
        }
    }

    public static bool IsWrappedInParentheses(string text)
    {
        // The '(' at position 0 must pair, per _g330._g338, with the final character, so a single
        // bracket encloses the whole text.
        if (text.Length > Module1.aqk && text[0] == '(' && _g330._g338(text, 0) == text.Length - 1)
            return true;
        return false;
    }

    public static string RemoveOuterParentheses(string text)
    {
        if (IsWrappedInParentheses(text))
            return text.Substring(Module1.aql, text.Length - 2);
        return text;
    }

    /// <summary>
    /// Several kinds of text, each found by a helper test, return early with Module1.aqm != 0,
    /// before anything looks at the outer brackets. Text already fully wrapped needs none.
    /// </summary>
    public static bool NeedsParentheses(string text)
    {
        text = text.Trim();
        if (_g2112._g2117(text))
            return Module1.aqm != 0;
        if (_g2285._g2287(text))
            return Module1.aqm != 0;
        if (App._g29 && _g3173._g3207(text))
            return Module1.aqm != 0;
        if (_g3173.Copyright_LorriVik_g3206(text))
            return Module1.aqm != 0;
        if (_g3173._g3209(text))
            return Module1.aqm != 0;
        if (IsWrappedInParentheses(text.Trim()))
            return false;

        if (_g853._g858(text, ')'))
        {
            // Finds the opener of the trailing ')'. When nothing precedes it, parentheses are
            // needed.
            int endIndex = _g330._g348(text, text.Length - 1);
            if (endIndex <= 0)
                return true;
            string lookbackStr = text.Substring(0, endIndex).Trim();
            // When the text before the call ends in '>', the angle-bracket group is cut off first,
            // and only the name before it is tested.
            if (!_g853._g858(lookbackStr, '>'))
                return !_g2112._g2117(lookbackStr);
            int num1 = _g330.Copyright_LorriVik_g361(lookbackStr, lookbackStr.Length - 1);
            if (num1 <= -1)
                return true;
            return !_g2112._g2117(lookbackStr.Substring(0, num1).TrimEnd());
        }

        if (_g853._g858(text, ']'))
        {
            // A trailing ']' is handled like a call: only the text before its opener is tested as
            // a name.
            int num2 = _g330._g348(text, text.Length - 1);
            if (num2 <= 0)
                return true;
            return !_g2112._g2117(text.Substring(0, num2).Trim());
        }

        return true;
    }

    public static string ToRoundBrackets(string text)
    {
        // Every bracket is replaced, not only the outer pair; text within the Module1.aqn length
        // threshold is returned unchanged.
        if (text.Length > Module1.aqn)
            return text.Replace('[', '(').Replace(']', ')');
        return text;
    }

    public static string ToSquareBrackets(string text)
    {
        if (text.Length > Module1.aqo)
            return text.Replace('(', '[').Replace(')', ']');
        return text;
    }

    public static bool IsOperatorChar(char value)
    {
        // Above the Module1.ara threshold, only '^', '|' and '~' count as operator characters.
        if (value > Module1.ara)
            return value == '^' || value == '|' || value == '~';

        switch (value)
        {
            case '!':
            case '%':
            case '&':
            case '*':
            case '+':
            case '-':
            case '/':
            case '<':
            case '=':
            case '>':
                return true;
            default:
                return false;
        }
    }
}
